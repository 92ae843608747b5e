/*
 * Loads a given page through GameMenu, but does nothing when a conditional item is set and is not
 * in the required state.
 */
using UnityEngine;

public class ConditionalLoadPage : MonoBehaviour {

    public Page pageToLoad;
    public Item conditionalItem;
    public ItemState conditionalItemState;

    public void LoadPage () {

        if (conditionalItem != null)
        {
            if (conditionalItem.GetItemState() != conditionalItemState)
            {
                return;
            }
        }

        GameMenu.Instance.LoadPage(pageToLoad);
    }

}
