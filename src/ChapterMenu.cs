/*
 * Tracks the player's chapter, page and unlock progress plus the ids of dialogs already shown, and
 * opens a chapter by loading its current page and hiding itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChapterMenu : BasicMenu {

    public int currentChapterInt;
    public int currentPageInt;

    public int chapterUnlocked;

    public List<Chapter> chapters = new List<Chapter>();
    public List<string> dialogsNamesShown = new List<string>();

    public override void ShowMenu()
    {
        base.ShowMenu();

        // While the chapter index is still 0, the menu skips itself and goes straight into the
        // first chapter.
        if (currentChapterInt == 0) {
            LoadChapter(0);
        }

    }

    public void LoadChapter(int chapterInt)
    {
        chapters[chapterInt].LoadChapter();
        HideMenu();
    }


    public ChapterMenu () {
		
	}
	

}
