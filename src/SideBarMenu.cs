using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SideBarMenu : BasicMenu {

    public int stars;
    public Text starsText;

    public List<string> itemStrings = new List<string>();
    public List<int> itemStates = new List<int>();

    // Each icon is named as its item.
    public List<GameObject> itemIcons = new List<GameObject>();

    public void AddStars(int starsToAdd)
    {
        stars += starsToAdd;
        RenderItems();
        GameMenu.Instance.dataControl.SaveData();
    }

    /// <summary>
    /// An icon shows only while its item is InSideBar.
    /// </summary>
    public void RenderItems()
    {
        starsText.text = stars.ToString();
        foreach (GameObject icon in itemIcons)
        {
            int index = itemStrings.IndexOf(icon.name);
            icon.SetActive(index >= 0 && itemStates[index] == (int)ItemState.InSideBar);
        }
    }
}
