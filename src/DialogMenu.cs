/*
 * Displays a Dialog's speaker name, text and portrait, and chains to the next dialog when the
 * player presses next.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogMenu : BasicMenu {

    public Dialog currentDialog;

    public Character lastCharacter;
    public bool leftCharacter;

    public Text characterNameText;
    public Text speakingText;

    public Image characterLeftImage;
    public Image characterRightImage;

    public List<Sprite> characterSprites = new List<Sprite>();

    public void ShowDialog(Dialog dialog)
    {
        ShowMenu();
        currentDialog = dialog;

        // The speaker side flips whenever the speaker differs from the previous one. A
        // conversation A, A, B therefore keeps A on one side for two lines and puts B on the
        // other.
        if (lastCharacter != currentDialog.characterSpeaking)
        {
            leftCharacter = !leftCharacter;
        }

        characterNameText.text = currentDialog.characterSpeaking.ToString();
        speakingText.text = currentDialog.textToDisplay;

        if (leftCharacter)
        {
            // Sprites are looked up by the speaker's numeric value, so characterSprites must be
            // ordered to match Character.
            characterLeftImage.GetComponent<Image>().sprite = characterSprites[(int)currentDialog.characterSpeaking];
            characterLeftImage.transform.parent.gameObject.SetActive(true);
            characterRightImage.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            characterRightImage.GetComponent<Image>().sprite = characterSprites[(int)currentDialog.characterSpeaking];
            characterRightImage.transform.parent.gameObject.SetActive(true);
            characterLeftImage.transform.parent.gameObject.SetActive(false);
        }

    }

    public void NextButtonPressed()
    {
        GameMenu.Instance.PlaySound("ButtonPressed");
        lastCharacter = currentDialog.characterSpeaking;

        // The menu is hidden before AfterDialog and the next dialog's RenderDialog run;
        // RenderDialog calls ShowMenu again when another line follows.
        HideMenu();
        currentDialog.AfterDialog();
        if (currentDialog.nextDialog != null)
        {
            currentDialog.nextDialog.RenderDialog();
        }
    }

    public DialogMenu () {
		
	}
	
}
