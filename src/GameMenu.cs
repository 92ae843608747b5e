/*
 * Hub component of the game: Awake publishes it as the static Instance through which Item and
 * SideBarMenu reach the sidebar and saving. Start loads saved data, draws the sidebar, then opens
 * the chapter menu. LoadPage swaps the active page, records its chapter and page position, shows
 * its items and saves.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's start and hub: holds the menus, loads pages and plays sounds.
/// </summary>
public class GameMenu : MonoBehaviour {

    public static GameMenu Instance;

    public ChapterMenu chapterMenu;
    public SideBarMenu sideBarMenu;
    public StarsMenu starsMenu;
    public HintMenu hintMenu;
    public TutorialMenu tutorialMenu;
    public DialogMenu dialogMenu;
    public DataControl dataControl;

    public Page currentPage;
    public Camera gameCamera;
    public bool testMode;

    public List<string> completedPuzzleIDs = new List<string>();

    public AudioSource audioSource;
    public List<AudioClip> sounds = new List<AudioClip>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Loading comes first so the sidebar renders saved stars and item states.
        dataControl.LoadData();
        sideBarMenu.RenderItems();
        chapterMenu.ShowMenu();
    }

    /// <summary>
    /// Shows page in place of the current one, records where the player is and saves.
    /// </summary>
    public void LoadPage(Page page)
    {
        if (currentPage != null)
        {
            currentPage.gameObject.SetActive(false);
        }
        page.gameObject.SetActive(true);
        currentPage = page;

        // Every chapter is scanned without stopping, so a page listed in two chapters records the
        // later one.
        for (int i = 0; i < chapterMenu.chapters.Count; i++)
        {
            int pageInt = chapterMenu.chapters[i].pages.IndexOf(page);
            if (pageInt >= 0)
            {
                chapterMenu.currentChapterInt = i;
                chapterMenu.currentPageInt = pageInt;
            }
        }

        page.VisualizeItemsOnPage();
        dataControl.SaveData();
    }

    public void PlaySound(string soundName)
    {
        // Matches AudioClip.name exactly; with no match Find returns null.
        audioSource.clip = sounds.Find(sound => sound.name == soundName);
        audioSource.Play();
    }
}
