using UnityEngine;

/// <summary>
/// The state is kept in the sidebar's itemStrings and itemStates, under the GameObject's name, so
/// that DataControl saves it.
/// </summary>
public class Item : MonoBehaviour {

    public ItemState GetItemState()
    {
        SideBarMenu sideBarMenu = GameMenu.Instance.sideBarMenu;
        int index = sideBarMenu.itemStrings.IndexOf(gameObject.name);
        if (index < 0)
        {
            return ItemState.OnPage;
        }
        return (ItemState)sideBarMenu.itemStates[index];
    }

    public void SetItemState(ItemState state)
    {
        SideBarMenu sideBarMenu = GameMenu.Instance.sideBarMenu;
        int index = sideBarMenu.itemStrings.IndexOf(gameObject.name);
        if (index < 0)
        {
            sideBarMenu.itemStrings.Add(gameObject.name);
            sideBarMenu.itemStates.Add((int)state);
        }
        else
        {
            sideBarMenu.itemStates[index] = (int)state;
        }
        GameMenu.Instance.dataControl.SaveData();
    }
}
