/*
 * Runs a drag-and-drop puzzle in which the camera man and the reporter must each be dragged onto
 * their own seat. Intialize records their positions, scatters and tilts them, and shows the crash
 * image for three seconds. BuckleUpPuzzleItem components report pointer presses through SelectItem
 * and DeSelectItem. Update moves the selected item under the held pointer and seats a character
 * when a forward ray from the pointer hits that character's seat. Once both are seated, a timed
 * sequence shows the stabilizing image, restores positions, completes the puzzle and hides the
 * items, then opens the completion dialog and an interstitial ad.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuckleUpPuzzle : Puzzle {

    public List<GameObject> puzzleItems = new List<GameObject>();

    public GameObject cameraMan;
    public GameObject reporter;

    public GameObject planeCrashingImage;
    public GameObject planeStabilizingImage;

    public bool isPlaying;

    public GameObject selectedItem;

    public GameObject cameraManSeat;
    public GameObject reporterSeat;

    public bool reporterSeated;
    public bool cameraManSeated;

    public Vector3 initialCameraManPos;
    public Vector3 initialReporterPos;

    public Dialog onCompletedDialog;

    public override void Intialize()
    {
        base.Intialize();
        isPlaying = true;
        selectedItem = null;
        reporterSeated = false;
        cameraManSeated = false;
        // Positions are captured before the scatter below, so the completion sequence can put both
        // characters back where the scene placed them.
        initialCameraManPos = cameraMan.transform.position;
        initialReporterPos = reporter.transform.position;

        cameraMan.GetComponent<RectTransform>().anchoredPosition = new Vector2(68, 245);
        cameraMan.transform.rotation = Quaternion.Euler(0, 0, 130);

        reporter.GetComponent<RectTransform>().anchoredPosition = new Vector2(-719, 247);
        reporter.transform.rotation = Quaternion.Euler(0, 0, 200);

        planeCrashingImage.SetActive(true);
        LeanTween.delayedCall(3, () =>
        {
            planeCrashingImage.SetActive(false);
        });

        foreach (GameObject item in puzzleItems)
        {
            item.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update () {

        if (!isPlaying) { return; }

        // Nothing moves unless the left button is held and a piece was selected by a pointer
        // press. The pointer is converted to world space, and the item keeps its own z so its
        // depth does not change.
        if (Input.GetMouseButton(0) && selectedItem != null) {
            Vector3 mousePos = GameMenu.Instance.gameCamera.ScreenToWorldPoint(Input.mousePosition);

            if (selectedItem == cameraMan)
            {
                if (!cameraManSeated) {
                    selectedItem.transform.position = new Vector3(mousePos.x, mousePos.y, selectedItem.transform.position.z);
                    RaycastHit hit;
                    // Physics.Raycast only hits 3D colliders, so the seat needs one; the ray is
                    // cast along +z from the pointer's world point. On a hit the character is
                    // straightened, flagged as seated and released, and the flag stops any further
                    // dragging.
                    if (Physics.Raycast(GameMenu.Instance.gameCamera.ScreenToWorldPoint(Input.mousePosition), Vector3.forward, out hit))
                    {
                        if (hit.collider.gameObject == cameraManSeat)
                        {
                            cameraMan.transform.localRotation = Quaternion.identity;
                            cameraManSeated = true;
                            DeSelectItem(selectedItem);
                        }
                    }
                }
            }
            else if (selectedItem == reporter)
            {
                if (!reporterSeated)
                {
                    selectedItem.transform.position = new Vector3(mousePos.x, mousePos.y, selectedItem.transform.position.z);
                    RaycastHit hit;
                    if (Physics.Raycast(GameMenu.Instance.gameCamera.ScreenToWorldPoint(Input.mousePosition), Vector3.forward, out hit))
                    {
                        if (hit.collider.gameObject == reporterSeat)
                        {
                            reporter.transform.localRotation = Quaternion.identity;
                            reporterSeated = true;
                            DeSelectItem(selectedItem);
                        }
                    }
                }
            }
            else
            {
                selectedItem.transform.position = new Vector3(mousePos.x, mousePos.y, selectedItem.transform.position.z);
            }
        }

        if (cameraManSeated && reporterSeated)
        {
            // Clearing isPlaying first makes Update return early from the next frame on, so this
            // completion block and its delayed calls are scheduled only once.
            isPlaying = false;

            planeStabilizingImage.SetActive(true);
            LeanTween.delayedCall(3, () =>
            {
                planeStabilizingImage.SetActive(false);
                cameraMan.transform.position = initialCameraManPos;
                reporter.transform.position = initialReporterPos;

                OnPuzzleCompleted();

                foreach (GameObject item in puzzleItems)
                {
                    item.SetActive(false);
                }

                LeanTween.delayedCall(3, () =>
                {
                    onCompletedDialog.RenderDialog();
                    AdsControl.Instance.showAds();
                });
            });
        }
    }

    public void SelectItem(GameObject item)
    {
        selectedItem = item;
    }

    public void DeSelectItem(GameObject item)
    {
        if (selectedItem == item) { 
            selectedItem = null;
        }
    }

}
