/*
 * Adds the configured starsToAdd count to the side bar's star total when AddGivenStars is invoked.
 */
using UnityEngine;

public class AddStars : MonoBehaviour
{
    public int starsToAdd;

    public void AddGivenStars()
    {
        GameMenu.Instance.sideBarMenu.AddStars(starsToAdd);
    }
}
