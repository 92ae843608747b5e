/*
 * RewardStars adds starsPerReward through the sidebar, which redraws and saves.
 */
using UnityEngine;

public class StarsMenu : BasicMenu {

    public bool hasCollectedFreeStars;
    public int starsPerReward;

    public void RewardStars()
    {
        GameMenu.Instance.sideBarMenu.AddStars(starsPerReward);
    }
}
