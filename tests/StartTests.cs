/*
 * Drives the game through Play from a fresh or restarted engine. A fresh start shows Title, which
 * gives way to Cabin after a wait. Restart keeps PlayerPrefs, so the game resumes at Cabin with
 * the stars, item, guide, completed puzzle and shown dialogs from the first run.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void FreshStartShowsTitleThenCabinAndSavedStartGoesStraightToCabin()
    {
        GameMenu game = Play.NewGame();
        Assert.Equal("Title", game.currentPage.name);
        Assert.False(game.chapterMenu.gameObject.activeSelf);

        Scene.Wait(2);
        Assert.Equal("Cabin", game.currentPage.name);
        Assert.Null(UnityEngine.GameObject.Find("Title"));

        // What the first run stored in PlayerPrefs lets the game open at Cabin, skipping Title and
        // leaving the chapter menu closed.
        game = Play.Restart();
        Assert.Equal("Cabin", game.currentPage.name);
        Assert.False(game.chapterMenu.gameObject.activeSelf);
    }

    [Fact]
    public void ProgressIsThereAfterQuittingAndStartingAgain()
    {
        GameMenu game = Play.NewGame();
        Scene.Wait(2);
        Play.Tap<AddStars>("FreeStars").AddGivenStars();
        Play.Tap<Dialog>("Warning").RenderDialog();
        game.dialogMenu.NextButtonPressed();
        game.dialogMenu.NextButtonPressed();
        game.tutorialMenu.CloseMenu();
        Scene.Drag("CameraMan", "CameraManSeat");
        Scene.Drag("Reporter", "ReporterSeat");
        Scene.Wait(6);
        game.dialogMenu.NextButtonPressed();

        // Each assertion below checks one piece of progress against the state reached before
        // quitting.
        game = Play.Restart();
        Assert.Equal("Cabin", game.currentPage.name);
        Assert.Equal(3, game.sideBarMenu.stars);
        Assert.Equal(ItemState.InSideBar, game.currentPage.items[0].GetItemState());
        Assert.True(game.sideBarMenu.itemIcons[0].activeSelf);
        Assert.Equal("SeatGuide", game.hintMenu.currentGuide.name);
        Assert.Equal(new[] { "BuckleUp" }, game.completedPuzzleIDs);
        Assert.Equal(4, game.chapterMenu.dialogsNamesShown.Count);

        // Warning was counted among the shown dialogs before the restart, so rendering it again
        // leaves the dialog menu closed.
        Play.Tap<Dialog>("Warning").RenderDialog();
        Assert.False(game.dialogMenu.gameObject.activeSelf);
    }
}
