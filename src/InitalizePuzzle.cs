/*
 * Holds a puzzle and passes InitializePuzzle on to its Intialize.
 */
using UnityEngine;

public class InitalizePuzzle : MonoBehaviour {

    public Puzzle puzzle;

    public void InitializePuzzle()
    {
        puzzle.Intialize();
    }
}
