/*
 * Plays one scripted session. Main builds the scene, moves time with Scene.Wait and calls what a
 * tap, a Next press or a drag would reach, and after each step Show describes the screen from
 * GameMenu.Instance. The steps must run in this order, since the cabin's objects can be found only
 * once their page is active. EngineLoop.Clear followed by a second Build stands for quitting and
 * relaunching: the objects go and PlayerPrefs stay.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game and plays its main path as a player would, calling what a tap or a drag on each
/// object calls, with frames of 0.1 s between; after each step one line says what the screen shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scene.Build();
        // Build sends only Awake; this frame sends every active behaviour its Start and a first
        // Update.
        Scene.Wait(0.1f);
        Show("start");
        // Two seconds is the delay set on the title page's AutoLoadPage, whose page is the cabin;
        // Warning sits on that page, and GameObject.Find skips inactive objects.
        Scene.Wait(2);
        Show("2 s later");
        GameObject.Find("Warning").GetComponent<Dialog>().RenderDialog();
        Show("tap Warning");
        GameMenu.Instance.dialogMenu.NextButtonPressed();
        Show("Next");
        GameMenu.Instance.dialogMenu.NextButtonPressed();
        Show("Next");
        GameMenu.Instance.tutorialMenu.CloseMenu();
        Show("close the tutorial");
        Scene.Drag("CameraMan", "ReporterSeat");
        Show("drag CameraMan onto the reporter's seat");
        Scene.Drag("CameraMan", "CameraManSeat");
        Show("drag CameraMan onto his seat");
        Scene.Drag("Reporter", "ReporterSeat");
        Show("drag Reporter onto her seat");
        Scene.Wait(6);
        Show("6 s later");
        GameMenu.Instance.dialogMenu.NextButtonPressed();
        Show("Next");
        GameObject.Find("RunwayDoor").GetComponent<ConditionalLoadPage>().LoadPage();
        Show("tap RunwayDoor");
        EngineLoop.Clear();
        Scene.Build();
        Scene.Wait(0.1f);
        Show("quit and start again");
        // Index 1 of chapterMenu.chapters is Chapter2, because Build adds Chapter1 first.
        GameMenu.Instance.chapterMenu.LoadChapter(1);
        Show("choose Chapter2");
    }

    static void Show(string step)
    {
        GameMenu game = GameMenu.Instance;
        // A null or destroyed currentPage tests false and prints none, and with no active icon
        // DefaultIfEmpty prints empty.
        string line = step + " | page: " + (game.currentPage ? game.currentPage.name : "none")
            + " | stars: " + game.sideBarMenu.starsText.text
            + " | sidebar: " + string.Join(", ", game.sideBarMenu.itemIcons.Where(icon => icon.activeSelf).Select(icon => icon.name).DefaultIfEmpty("empty"));
        // FindObjectOfType skips inactive objects, so the puzzle part appears only after the
        // puzzle's GameObject is activated, and only while its CameraMan figure is still active.
        BuckleUpPuzzle puzzle = UnityEngine.Object.FindObjectOfType<BuckleUpPuzzle>();
        if (puzzle && puzzle.cameraMan.activeSelf)
        {
            line += " | puzzle: CameraMan " + (puzzle.cameraManSeated ? "seated" : "unseated")
                + ", Reporter " + (puzzle.reporterSeated ? "seated" : "unseated");
        }
        if (game.chapterMenu.gameObject.activeSelf)
        {
            line += " | chapter menu open at " + game.chapterMenu.chapters[game.chapterMenu.currentChapterInt].name;
        }
        if (game.dialogMenu.gameObject.activeSelf)
        {
            line += " | " + game.dialogMenu.characterNameText.text + ": " + game.dialogMenu.speakingText.text;
        }
        if (game.tutorialMenu.gameObject.activeSelf)
        {
            line += " | tutorial: " + game.tutorialMenu.tutorialText.text;
        }
        Console.WriteLine(line);
    }
}
