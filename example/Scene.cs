/*
 * Builds the game's scene in code and runs time and pointer drags for the example and the tests.
 * Build makes a GameMenu root with its menus, two chapters of pages, and the cabin's seatbelt,
 * puzzle, dialog chain and conditional door. It then hides every menu and page, so what shows is
 * left to the game's own code. Wait and Drag run EngineLoop frames of 0.1 s, and the example and
 * tests later look up objects by the names given here.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Makes the objects of the game's scene and wires them, as the scene file and the inspector would,
/// and passes the player's drags on, as the engine would.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Can run again after EngineLoop.Clear to make a fresh set of objects. Each AddComponent sends
    /// Awake at once, before any field below is set, so Awake sees only default field values.
    /// </summary>
    public static GameMenu Build()
    {
        GameObject root = new GameObject("GameMenu");
        GameMenu gameMenu = root.AddComponent<GameMenu>();
        gameMenu.testMode = true;
        gameMenu.gameCamera = Make<Camera>("Camera", root);
        gameMenu.audioSource = root.AddComponent<AudioSource>();
        // The CloseMenu test expects this ButtonPressed clip on audioSource after a menu closes.
        gameMenu.sounds.Add(new AudioClip { name = "ButtonPressed" });
        gameMenu.dataControl = Make<DataControl>("DataControl", root);
        gameMenu.dataControl.gameMenu = gameMenu;
        Make<AdsControl>("AdsControl", null);

        gameMenu.chapterMenu = Make<ChapterMenu>("ChapterMenu", root);
        gameMenu.sideBarMenu = Make<SideBarMenu>("SideBarMenu", root);
        gameMenu.sideBarMenu.starsText = Make<Text>("StarsText", gameMenu.sideBarMenu.gameObject);
        gameMenu.sideBarMenu.itemIcons.Add(Child("Seatbelt", gameMenu.sideBarMenu.gameObject));
        gameMenu.starsMenu = Make<StarsMenu>("StarsMenu", root);
        // At 5 stars a reward, 3 free stars and two rewarded videos give 3 + 5 + 5 = 13, the total
        // a test checks.
        gameMenu.starsMenu.starsPerReward = 5;
        gameMenu.hintMenu = Make<HintMenu>("HintMenu", root);
        gameMenu.hintMenu.allGuides.Add(Make<Guide>("FirstGuide", gameMenu.hintMenu.gameObject));
        gameMenu.hintMenu.allGuides.Add(Make<Guide>("SeatGuide", gameMenu.hintMenu.gameObject));
        gameMenu.tutorialMenu = Make<TutorialMenu>("TutorialMenu", root);
        gameMenu.tutorialMenu.tutorialText = Make<Text>("TutorialText", gameMenu.tutorialMenu.gameObject);
        DialogMenu dialogMenu = gameMenu.dialogMenu = Make<DialogMenu>("DialogMenu", root);
        dialogMenu.characterNameText = Make<Text>("CharacterName", dialogMenu.gameObject);
        dialogMenu.speakingText = Make<Text>("SpeakingText", dialogMenu.gameObject);
        dialogMenu.characterLeftImage = Make<Image>("LeftPortrait", Child("LeftCharacter", dialogMenu.gameObject));
        dialogMenu.characterRightImage = Make<Image>("RightPortrait", Child("RightCharacter", dialogMenu.gameObject));
        dialogMenu.characterSprites.Add(new Sprite { name = "Reporter" });
        dialogMenu.characterSprites.Add(new Sprite { name = "CameraMan" });
        foreach (BasicMenu menu in new BasicMenu[] { gameMenu.chapterMenu, gameMenu.starsMenu, gameMenu.hintMenu, gameMenu.tutorialMenu, dialogMenu })
        {
            menu.gameObject.SetActive(false);
        }

        Chapter chapter1 = Make<Chapter>("Chapter1", null);
        Chapter chapter2 = Make<Chapter>("Chapter2", null);
        // List order sets the indices: chapters[1] is Chapter2, and chapter1.pages[0] is Title.
        gameMenu.chapterMenu.chapters.AddRange(new[] { chapter1, chapter2 });
        Page title = Make<Page>("Title", chapter1.gameObject);
        Page cabin = Make<Page>("Cabin", chapter1.gameObject);
        Page runway = Make<Page>("Runway", chapter2.gameObject);
        chapter1.pages.AddRange(new[] { title, cabin });
        chapter2.pages.Add(runway);

        AutoLoadPage autoLoad = title.gameObject.AddComponent<AutoLoadPage>();
        // The delay is 2, which is why the example and the tests wait 2 s before reaching the
        // cabin.
        autoLoad.delay = 2;
        autoLoad.page = cabin;

        Item seatbelt = Make<Item>("Seatbelt", cabin.gameObject);
        cabin.items.Add(seatbelt);

        // The name BuckleUp is what Puzzle.OnPuzzleCompleted adds to completedPuzzleIDs.
        BuckleUpPuzzle puzzle = Make<BuckleUpPuzzle>("BuckleUp", cabin.gameObject);
        puzzle.cameraMan = Figure("CameraMan", puzzle, new Vector3(200, 0, 0));
        puzzle.reporter = Figure("Reporter", puzzle, new Vector3(-200, 0, 0));
        // All parents sit at the origin, and seat boxes are 100 wide around their centres.
        // CameraManSeat therefore spans x 250..350, y -250..-150 and z 0.5..1.5, and a ray along
        // Vector3.forward from (300, -200, 0) enters it at 0.5.
        puzzle.cameraManSeat = Seat("CameraManSeat", puzzle, new Vector3(300, -200, 1));
        puzzle.reporterSeat = Seat("ReporterSeat", puzzle, new Vector3(-300, -200, 1));
        puzzle.planeCrashingImage = Child("PlaneCrashing", puzzle.gameObject);
        puzzle.planeStabilizingImage = Child("PlaneStabilizing", puzzle.gameObject);
        // Built inactive: until Puzzle.Intialize activates the puzzle, GameObject.Find and Update
        // skip its figures.
        puzzle.planeCrashingImage.SetActive(false);
        puzzle.planeStabilizingImage.SetActive(false);
        puzzle.gameObject.SetActive(false);

        Dialog warning = Talk("Warning", cabin, Character.Reporter, "We're losing height! Everybody strap in!");
        Dialog buckle = Talk("Buckle", cabin, Character.CameraMan, "My seatbelt! Where is my seat?");
        Dialog dragTutorial = Talk("DragTutorial", cabin, Character.Reporter, "Drag the camera man and the reporter onto their seats.");
        dragTutorial.isTutorial = true;
        // Chained as Warning, Buckle, DragTutorial, the order that the example's Next presses step
        // through.
        warning.nextDialog = buckle;
        buckle.nextDialog = dragTutorial;
        // Buckle carries the InitalizePuzzle for this puzzle; the dialog test checks that the
        // puzzle is playing once the dialogs move past Buckle.
        buckle.onDisplayInitializePuzzle = buckle.gameObject.AddComponent<InitalizePuzzle>();
        buckle.onDisplayInitializePuzzle.puzzle = puzzle;

        // Saved is the puzzle's onCompletedDialog. It is wired to set the seatbelt to InSideBar
        // and to set up allGuides[1], which is SeatGuide.
        Dialog saved = puzzle.onCompletedDialog = Talk("Saved", cabin, Character.Reporter, "Phew, we're safe. Keep that seatbelt with you.");
        saved.onDisplayChangeItemState = saved.gameObject.AddComponent<ChangeItemState>();
        saved.onDisplayChangeItemState.itemToChange = seatbelt;
        saved.onDisplayChangeItemState.stateToSet = ItemState.InSideBar;
        saved.onDisplaySetupGuide = gameMenu.hintMenu.allGuides[1];

        Make<AddStars>("FreeStars", cabin.gameObject).starsToAdd = 3;
        // RunwayDoor leads to Chapter2's Runway page, on the condition that the seatbelt is
        // InSideBar, the state Saved sets.
        ConditionalLoadPage runwayDoor = Make<ConditionalLoadPage>("RunwayDoor", cabin.gameObject);
        runwayDoor.pageToLoad = runway;
        runwayDoor.conditionalItem = seatbelt;
        runwayDoor.conditionalItemState = ItemState.InSideBar;

        foreach (Page page in new[] { title, cabin, runway })
        {
            page.gameObject.SetActive(false);
        }
        return gameMenu;
    }

    /// <summary>
    /// Runs the engine's frames, 0.1 s each, for the given time.
    /// </summary>
    public static void Wait(float seconds)
    {
        // Round turns seconds into a whole number of frames: 0.1 gives 1, 2 gives 20 and 6 gives
        // 60, while zero or less runs none.
        for (int frame = 0; frame < Math.Round(seconds * 10); frame++)
        {
            EngineLoop.Frame(0.1f);
        }
    }

    /// <summary>
    /// Presses on the figure, moves the pointer to the target's place for one frame, and lets go.
    /// </summary>
    public static void Drag(string figure, string target)
    {
        // Both names must belong to active objects, because GameObject.Find skips inactive ones.
        BuckleUpPuzzleItem item = GameObject.Find(figure).GetComponent<BuckleUpPuzzleItem>();
        // transform.position adds up the parents' local positions, so this is the seat's place in
        // the scene.
        Vector3 place = GameObject.Find(target).transform.position;
        Input.mousePosition = new Vector3(place.x, place.y, 0);
        Input.leftButtonHeld = true;
        item.OnPointerDown(new PointerEventData());
        // The one frame between press and release is when Update code can read the held button and
        // the pointer's place.
        EngineLoop.Frame(0.1f);
        Input.leftButtonHeld = false;
        item.OnPointerUp(new PointerEventData());
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent == null ? null : parent.transform;
        return gameObject;
    }

    static T Make<T>(string name, GameObject parent) where T : Component
    {
        return Child(name, parent).AddComponent<T>();
    }

    static GameObject Figure(string name, BuckleUpPuzzle puzzle, Vector3 place)
    {
        GameObject figure = Make<BuckleUpPuzzleItem>(name, puzzle.gameObject).gameObject;
        figure.transform.localPosition = place;
        puzzle.puzzleItems.Add(figure);
        return figure;
    }

    static GameObject Seat(string name, BuckleUpPuzzle puzzle, Vector3 place)
    {
        Collider seat = Make<Collider>(name, puzzle.gameObject);
        seat.transform.localPosition = place;
        seat.size = new Vector3(100, 100, 1);
        return seat.gameObject;
    }

    static Dialog Talk(string name, Page page, Character speaker, string text)
    {
        Dialog dialog = Make<Dialog>(name, page.gameObject);
        dialog.characterSpeaking = speaker;
        dialog.textToDisplay = text;
        return dialog;
    }
}
