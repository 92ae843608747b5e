/*
 * Saves and restores game progress through PlayerPrefs under the key SavedData. SaveData copies
 * chapter, dialog, item, star, hint and puzzle state from the menus into a SaveProgress, which
 * serializes itself to JSON with JsonUtility and encrypts the result through StringUtil. LoadData
 * reverses this and writes the values back into the same menus. When no saved key exists, LoadData
 * applies a fresh SaveProgress, so every field gets its default value.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataControl : MonoBehaviour {

    public GameMenu gameMenu;

    public void SaveData()
    {
        SaveProgress save = new SaveProgress();
        save.chapterUnlocked = gameMenu.chapterMenu.chapterUnlocked;
        save.currentChapterInt = gameMenu.chapterMenu.currentChapterInt;
        save.currentPageInt = gameMenu.chapterMenu.currentPageInt;
        save.dialogsNamesShown.AddRange(gameMenu.chapterMenu.dialogsNamesShown);
        save.itemStrings.AddRange(GameMenu.Instance.sideBarMenu.itemStrings);
        save.itemStates.AddRange(GameMenu.Instance.sideBarMenu.itemStates);
        save.stars = GameMenu.Instance.sideBarMenu.stars;
        save.hasCollectedFreeStars = gameMenu.starsMenu.hasCollectedFreeStars;
        save.currentGuideHintsRevealed = gameMenu.hintMenu.currentGuideHintsRevealed;
        // The current guide is stored as its position in allGuides and restored by indexing that
        // list, so the order of allGuides must stay the same between saving and loading.
        save.currenGuideInt = gameMenu.hintMenu.allGuides.IndexOf(gameMenu.hintMenu.currentGuide);
        save.completedPuzzleIDs.AddRange(gameMenu.completedPuzzleIDs);

        PlayerPrefs.SetString("SavedData", save.SaveToString());
    }

    public void LoadData()
    {
        SaveProgress save = new SaveProgress();
        if (PlayerPrefs.HasKey("SavedData"))
        {
            save = SaveProgress.CreateFromJSONString(PlayerPrefs.GetString("SavedData"));
        }
        gameMenu.chapterMenu.chapterUnlocked = save.chapterUnlocked;
        gameMenu.chapterMenu.currentChapterInt = save.currentChapterInt;
        gameMenu.chapterMenu.currentPageInt = save.currentPageInt;
        // These lists are appended to, not replaced, so they are expected to be empty when this
        // runs.
        gameMenu.chapterMenu.dialogsNamesShown.AddRange(save.dialogsNamesShown);
        gameMenu.sideBarMenu.itemStrings.AddRange(save.itemStrings);
        gameMenu.sideBarMenu.itemStates.AddRange(save.itemStates);
        gameMenu.sideBarMenu.stars = save.stars;
        gameMenu.starsMenu.hasCollectedFreeStars = save.hasCollectedFreeStars;
        gameMenu.hintMenu.currentGuideHintsRevealed = save.currentGuideHintsRevealed;
        gameMenu.hintMenu.currentGuide = gameMenu.hintMenu.allGuides[save.currenGuideInt];
        gameMenu.completedPuzzleIDs.AddRange(save.completedPuzzleIDs);
    }
}

/// <summary>
/// Serializable container whose public fields are what JsonUtility writes, so any new progress
/// value needs a public field here plus matching lines in both SaveData and LoadData.
/// </summary>
[System.Serializable]
public class SaveProgress
{
    public int currentChapterInt;
    public int currentPageInt;

    public int chapterUnlocked;

    public List<string> dialogsNamesShown = new List<string>();

    public List<string> itemStrings = new List<string>();
    public List<int> itemStates = new List<int>();
    public List<string> completedPuzzleIDs = new List<string>();

    public int stars;

    public bool hasCollectedFreeStars;
    public int currentGuideHintsRevealed;
    public int currenGuideInt;

    public static SaveProgress CreateFromJSONString(string jsonString)
    {
        // An empty stored string is parsed without decryption, since it holds no Base64 text to
        // decode.
        if (jsonString == string.Empty)
        {
            return JsonUtility.FromJson<SaveProgress>(jsonString);
        }
        return JsonUtility.FromJson<SaveProgress>(StringUtil.Decrypt(jsonString));
    }

    public string SaveToString()
    {
        return StringUtil.Crypt(JsonUtility.ToJson(this));
    }
}
