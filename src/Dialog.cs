/*
 * Describes one line of dialog and shows it at most once per chapter, page and object name.
 * RenderDialog skips dialogs whose id is already recorded. Otherwise it hands itself to the
 * tutorial or dialog menu, records the id and saves at once. AfterDialog runs once the player
 * moves on and fires the optional item change, guide setup and puzzle start attached to this line.
 */
using UnityEngine;
using System.Linq;

public class Dialog : MonoBehaviour {

    public bool isTutorial;
    public string textToDisplay;
    public Character characterSpeaking;
    public Dialog nextDialog;
    public ChangeItemState onDisplayChangeItemState;
    public Guide onDisplaySetupGuide;
    public InitalizePuzzle onDisplayInitializePuzzle;

    /// <summary>
    /// Parts are joined with "/", so chapter 1 page 12 and chapter 11 page 2 stay apart;
    /// FindObjectOfType picks whichever Page it finds first.
    /// </summary>
    public string UniqueID()
    {
        return GameMenu.Instance.chapterMenu.currentChapterInt.ToString() + "/" + GameMenu.Instance.chapterMenu.currentPageInt.ToString() + "/" + FindObjectOfType<Page>().gameObject.name + "/" + gameObject.name;
    }

    public bool HasBeenShown()
    {
        return GameMenu.Instance.chapterMenu.dialogsNamesShown.Contains(UniqueID());      
    }

    public void RenderDialog()
    {
        if (HasBeenShown()) { return; }

        if (isTutorial)
        {
            GameMenu.Instance.tutorialMenu.ShowTutorial(this);
        }
        else
        {
            GameMenu.Instance.dialogMenu.ShowDialog(this);
        }
        // The id is recorded and saved when the dialog opens, not when it is dismissed, so leaving
        // mid-dialog still counts it as shown.
        GameMenu.Instance.chapterMenu.dialogsNamesShown.Add(UniqueID());
        GameMenu.Instance.dataControl.SaveData();
    }

    public void AfterDialog()
    {
        if (onDisplayChangeItemState != null) { 
            onDisplayChangeItemState.ChangeItem();
        }

        if (onDisplaySetupGuide) { 
            GameMenu.Instance.hintMenu.SetupGuide(onDisplaySetupGuide);
        }

        if (onDisplayInitializePuzzle != null) {
            onDisplayInitializePuzzle.InitializePuzzle();
        }
    }
}
