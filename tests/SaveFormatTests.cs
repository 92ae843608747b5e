/*
 * Fills a SaveProgress with non-default values, writes it with SaveToString and reads it back with
 * CreateFromJSONString, expecting every public field to match. The saved text must contain neither
 * the item name nor a brace. Text that is not a save must throw.
 */
using System;
using System.Reflection;
using Xunit;

public class SaveFormatTests
{
    [Fact]
    public void SaveStringGivesBackEveryFieldAndHidesThem()
    {
        // Each field gets a different value, so a field that is dropped or swapped with another
        // shows up as unequal.
        SaveProgress save = new SaveProgress
        {
            currentChapterInt = 1, currentPageInt = 2, chapterUnlocked = 3, stars = 4,
            hasCollectedFreeStars = true, currentGuideHintsRevealed = 5, currenGuideInt = 6
        };
        save.dialogsNamesShown.Add("0/1/Cabin/Warning");
        save.itemStrings.Add("Seatbelt");
        save.itemStates.Add((int)ItemState.InSideBar);
        save.completedPuzzleIDs.Add("BuckleUp");

        string text = save.SaveToString();
        SaveProgress loaded = SaveProgress.CreateFromJSONString(text);

        Assert.DoesNotContain("Seatbelt", text);
        Assert.DoesNotContain("{", text);
        // Reflection walks every public field, so a new field is checked without changing this
        // test.
        foreach (FieldInfo field in typeof(SaveProgress).GetFields())
        {
            Assert.Equal(field.GetValue(save), field.GetValue(loaded));
        }
    }

    [Fact]
    public void StringThatIsNotASaveThrows()
    {
        Assert.ThrowsAny<Exception>(() => SaveProgress.CreateFromJSONString("not a save"));
    }
}
