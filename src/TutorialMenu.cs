/*
 * ShowTutorial opens the menu and shows the given dialog's text in it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMenu : BasicMenu {

    public Text tutorialText;

    public void ShowTutorial(Dialog dialog)
    {
        ShowMenu();
        tutorialText.text = dialog.textToDisplay;
    }
}
