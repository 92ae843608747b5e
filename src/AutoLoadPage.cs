/*
 * Loads the assigned page through GameMenu once delay seconds have passed after this component
 * starts.
 */
using UnityEngine;

public class AutoLoadPage : MonoBehaviour {

    public float delay;
    public Page page;

	// Use this for initialization
	public void Start () {
        LeanTween.delayedCall(delay, () => {
            GameMenu.Instance.LoadPage(page);
        });
	}

}
