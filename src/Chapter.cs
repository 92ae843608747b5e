/*
 * Holds a chapter's pages and loads the one at the chapter menu's saved page index.
 */
using System.Collections.Generic;
using UnityEngine;

public class Chapter : MonoBehaviour {

    public List<Page> pages = new List<Page>();

	public void LoadChapter () {
        GameMenu.Instance.LoadPage(pages[GameMenu.Instance.chapterMenu.currentPageInt]);
    }

}
