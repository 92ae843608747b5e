/*
 * Intialize shows the puzzle, and OnPuzzleCompleted records its GameObject name and saves.
 */
using UnityEngine;

public class Puzzle : MonoBehaviour {

    public virtual void Intialize()
    {
        gameObject.SetActive(true);
    }

    public void OnPuzzleCompleted()
    {
        GameMenu.Instance.completedPuzzleIDs.Add(gameObject.name);
        GameMenu.Instance.dataControl.SaveData();
    }
}
