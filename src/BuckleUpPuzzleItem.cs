/*
 * Forwards pointer presses and releases on this object to the first BuckleUpPuzzle found in the
 * scene, so the puzzle knows which piece is being dragged.
 */
using UnityEngine;

public class BuckleUpPuzzleItem : MonoBehaviour,
    UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerUpHandler
{

    public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        FindObjectOfType<BuckleUpPuzzle>().SelectItem(gameObject);
    }

    public void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
    {
        FindObjectOfType<BuckleUpPuzzle>().DeSelectItem(gameObject);
    }
}
