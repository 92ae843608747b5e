/// <summary>
/// Where an item is; saved by its int value, so the order matters.
/// </summary>
public enum ItemState {
    OnPage,
    InSideBar,
    Used
}
