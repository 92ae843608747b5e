/*
 * Keeps the guides; SetupGuide makes one current, zeroes its revealed hints and saves.
 */
using System.Collections.Generic;
using UnityEngine;

public class HintMenu : BasicMenu {

    public List<Guide> allGuides = new List<Guide>();
    public Guide currentGuide;
    public int currentGuideHintsRevealed;

    public void SetupGuide(Guide guide)
    {
        currentGuide = guide;
        currentGuideHintsRevealed = 0;
        GameMenu.Instance.dataControl.SaveData();
    }
}
