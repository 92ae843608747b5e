using System.Collections.Generic;
using UnityEngine;

public class Page : MonoBehaviour {

    public List<Item> items = new List<Item>();

    /// <summary>
    /// An item shows on its page only while it is OnPage.
    /// </summary>
    public void VisualizeItemsOnPage()
    {
        foreach (Item item in items)
        {
            item.gameObject.SetActive(item.GetItemState() == ItemState.OnPage);
        }
    }
}
