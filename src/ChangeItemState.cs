/*
 * Sets one item to a chosen state, optionally only when another item is already in a required
 * state. It then redraws the current page's items and the side bar so both show the change.
 */
using UnityEngine;

public class ChangeItemState : MonoBehaviour {

    public Item itemToChange;
    public ItemState stateToSet;

    public Item conditionalItem;
    public ItemState conditionalItemState;

    public void ChangeItem()
    {
        if (conditionalItem != null)
        {
            if (conditionalItem.GetItemState() != conditionalItemState)
            {
                return;
            }
        }

        itemToChange.SetItemState(stateToSet);
        GameMenu.Instance.currentPage.VisualizeItemsOnPage();
        GameMenu.Instance.sideBarMenu.RenderItems();
    }
}
