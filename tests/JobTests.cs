/*
 * xUnit facts that each start a game through Play, drive it with the example scene's calls, waits
 * and drags, and assert on GameMenu and its menus. Scene.Build hides every page, so most facts
 * first wait 2 s until the cabin is current and its objects can be found by name. GameObject.all,
 * Time.clock and PlayerPrefs are static, so they outlast a fact unless cleared.
 */
using UnityEngine;
using Xunit;

/// <summary>One test a job, each reached as the player would in the example's scene.</summary>
public class JobTests
{
    [Fact]
    public void ChapterMenuStaysOpenPastTheFirstChapterAndLoadsTheChosenOne()
    {
        GameMenu game = Play.NewGame();
        // chapters[1].pages[0] is Runway, so the game reaches the second chapter before the
        // restart.
        game.LoadPage(game.chapterMenu.chapters[1].pages[0]);

        game = Play.Restart();
        Assert.True(game.chapterMenu.gameObject.activeSelf);
        Assert.Null(game.currentPage);

        game.chapterMenu.LoadChapter(1);
        Assert.Equal("Runway", game.currentPage.name);
        Assert.False(game.chapterMenu.gameObject.activeSelf);
    }

    [Fact]
    public void RunwayDoorOpensOnlyOnceTheSeatbeltIsInTheSidebar()
    {
        GameMenu game = Play.NewGame();
        Scene.Wait(2);
        Play.Tap<ConditionalLoadPage>("RunwayDoor").LoadPage();
        // Seatbelt has no itemStrings entry yet, so GetItemState reports OnPage and the door does
        // not lead on.
        Assert.Equal("Cabin", game.currentPage.name);

        // Adds Seatbelt to itemStrings with the state InSideBar, stored as 1.
        Play.Tap<Item>("Seatbelt").SetItemState(ItemState.InSideBar);
        Play.Tap<ConditionalLoadPage>("RunwayDoor").LoadPage();
        Assert.Equal("Runway", game.currentPage.name);
    }

    [Fact]
    public void ChangeItemStateMovesTheItemIntoTheSidebarOnlyWhenItsConditionHolds()
    {
        GameMenu game = Play.NewGame();
        Scene.Wait(2);
        Item seatbelt = Play.Tap<Item>("Seatbelt");
        // Scene.Build already gave Saved's ChangeItemState Seatbelt as itemToChange and InSideBar
        // as stateToSet; only the condition is set here.
        ChangeItemState change = Play.Tap<ChangeItemState>("Saved");
        change.conditionalItem = seatbelt;
        // Used does not match the seatbelt's OnPage, so nothing changes.
        change.conditionalItemState = ItemState.Used;
        change.ChangeItem();
        Assert.Equal(ItemState.OnPage, seatbelt.GetItemState());
        Assert.True(seatbelt.gameObject.activeSelf);

        change.conditionalItemState = ItemState.OnPage;
        change.ChangeItem();
        Assert.Equal(ItemState.InSideBar, seatbelt.GetItemState());
        Assert.False(seatbelt.gameObject.activeSelf);
        // itemIcons[0] is the icon named Seatbelt, which RenderItems shows only while that item is
        // InSideBar.
        Assert.True(game.sideBarMenu.itemIcons[0].activeSelf);
    }

    [Fact]
    public void DialogsAlternateSidesRunTheirFollowUpsAndShowOnce()
    {
        GameMenu game = Play.NewGame();
        Scene.Wait(2);
        DialogMenu menu = game.dialogMenu;
        Dialog warning = Play.Tap<Dialog>("Warning");
        warning.RenderDialog();
        Assert.Equal("Reporter", menu.characterNameText.text);
        Assert.Equal(warning.textToDisplay, menu.speakingText.text);
        // The Reporter appears on the right and CameraMan on the left, with only the speaker's
        // side active.
        Assert.Equal("Reporter", menu.characterRightImage.sprite.name);
        Assert.True(menu.characterRightImage.transform.parent.gameObject.activeSelf);
        Assert.False(menu.characterLeftImage.transform.parent.gameObject.activeSelf);

        menu.NextButtonPressed();
        Assert.Equal("CameraMan", menu.characterNameText.text);
        Assert.Equal("CameraMan", menu.characterLeftImage.sprite.name);
        Assert.True(menu.characterLeftImage.transform.parent.gameObject.activeSelf);
        Assert.False(menu.characterRightImage.transform.parent.gameObject.activeSelf);

        // This Next moves past Buckle, whose InitalizePuzzle points at the puzzle, to
        // DragTutorial, which is marked isTutorial.
        menu.NextButtonPressed();
        Assert.True(Object.FindObjectOfType<BuckleUpPuzzle>().isPlaying);
        Assert.False(menu.gameObject.activeSelf);
        Assert.True(game.tutorialMenu.gameObject.activeSelf);
        Assert.Equal(Play.Tap<Dialog>("DragTutorial").textToDisplay, game.tutorialMenu.tutorialText.text);

        warning.RenderDialog();
        Assert.False(menu.gameObject.activeSelf);

        // Joining the numbers as text turns both chapter 1 page 12 and chapter 11 page 2 into 112.
        // A dialog shown at the first place must not count as shown at the second.
        game.chapterMenu.currentChapterInt = 1;
        game.chapterMenu.currentPageInt = 12;
        warning.RenderDialog();
        game.chapterMenu.currentChapterInt = 11;
        game.chapterMenu.currentPageInt = 2;
        Assert.False(warning.HasBeenShown());
    }

    [Fact]
    public void PuzzleSeatsFiguresOnlyOnTheirOwnSeatsAndCompletesOnceBothAre()
    {
        GameMenu game = Play.NewGame();
        Scene.Wait(2);
        // Reached through Buckle's InitalizePuzzle, because FindObjectOfType skips the puzzle
        // while it is still inactive.
        BuckleUpPuzzle puzzle = (BuckleUpPuzzle)Play.Tap<Dialog>("Buckle").onDisplayInitializePuzzle.puzzle;
        Vector3 cameraManStart = puzzle.cameraMan.transform.position;
        Vector3 reporterStart = puzzle.reporter.transform.position;
        Play.Tap<Dialog>("Warning").RenderDialog();
        game.dialogMenu.NextButtonPressed();
        game.dialogMenu.NextButtonPressed();

        // A figure dropped on the other figure's seat stays unseated, and the selection is
        // cleared.
        Scene.Drag("CameraMan", "ReporterSeat");
        Assert.False(puzzle.cameraManSeated);
        Assert.Null(puzzle.selectedItem);
        Scene.Drag("CameraMan", "CameraManSeat");
        Assert.True(puzzle.cameraManSeated);
        Scene.Drag("Reporter", "ReporterSeat");
        // Play.Printed collects what the six seconds print, which is where the interstitial stub
        // writes its line.
        string printed = Play.Printed(() => Scene.Wait(6));

        Assert.Equal(cameraManStart, puzzle.cameraMan.transform.position);
        Assert.Equal(reporterStart, puzzle.reporter.transform.position);
        Assert.False(puzzle.cameraMan.activeSelf);
        Assert.False(puzzle.reporter.activeSelf);
        Assert.Contains("BuckleUp", game.completedPuzzleIDs);
        Assert.True(game.dialogMenu.gameObject.activeSelf);
        Assert.Equal("Saved", game.dialogMenu.currentDialog.name);
        Assert.Contains("interstitial ad", printed);
    }

    [Fact]
    public void FreeStarsAndEachWatchedRewardedVideoAddStarsOnce()
    {
        GameMenu game = Play.NewGame();
        Scene.Wait(2);
        Play.Tap<AddStars>("FreeStars").AddGivenStars();
        Assert.Equal(3, game.sideBarMenu.stars);

        // Each watched video adds starsPerReward, so 3 + 5 + 5 = 13. The stub's Show does nothing
        // while unloaded, so the second reward needs a video loaded again after the first one
        // closed.
        AdsControl.Instance.showRewardedAd();
        AdsControl.Instance.showRewardedAd();
        Assert.Equal(13, game.sideBarMenu.stars);
        Assert.Equal("13", game.sideBarMenu.starsText.text);
    }

    [Fact]
    public void ClosedInterstitialIsReplacedAndASecondAdsControlDestroysItself()
    {
        Play.NewGame();
        // The second line can appear only if a new interstitial was loaded after the first one
        // closed.
        Assert.Contains("interstitial ad", Play.Printed(AdsControl.Instance.showAds));
        Assert.Contains("interstitial ad", Play.Printed(AdsControl.Instance.showAds));

        AdsControl first = AdsControl.Instance;
        AdsControl second = new GameObject("AdsControl").AddComponent<AdsControl>();
        // Tests false because the second AdsControl was destroyed during the Awake that
        // AddComponent sends, since no frame has run yet.
        Assert.False(second);
        Assert.Same(first, AdsControl.Instance);
    }

    [Fact]
    public void CloseMenuHidesTheMenuAndPlaysTheButtonSound()
    {
        GameMenu game = Play.NewGame();
        game.starsMenu.ShowMenu();
        game.starsMenu.CloseMenu();
        Assert.False(game.starsMenu.gameObject.activeSelf);
        // CloseMenu leaves the ButtonPressed clip from Scene.Build on audioSource.
        Assert.Equal("ButtonPressed", game.audioSource.clip.name);
    }
}
