/*
 * Moves a camera through preset viewpoints during dialogue. Start steps it through the children of
 * the first group on a timer. Each NextPosition call jumps to the first child of the next group
 * and cancels any timed steps still pending.
 */
using UnityEngine;

public class CameraPositioningAccordingToDialogue : MonoBehaviour {

    public GameObject[] DialoguePositions;
    int counter = 0;
    int num = 0;
    public GameObject CameraObj;

	void Start () {

        CameraObj.SetActive(true);
        // Child 0 is shown at once and child i at i + 1.3 seconds: for example, three children at
        // 0, 2.3 and 3.3 s.
        for (int i = 0; i < DialoguePositions[0].transform.childCount; i++)
        {
            if (i > 0)
            {
                Invoke("FirstPosition", i + 1.3f);
            }
            else
            {
                Invoke("FirstPosition", i);
            }
        }
        // NextPosition starts at group 1, since the timer plays group 0.
        counter++;
    }

    public void FirstPosition()
    {
        if (CameraObj)
        {
            CameraObj.transform.position = DialoguePositions[0].transform.GetChild(num).transform.position;
            CameraObj.transform.eulerAngles = DialoguePositions[0].transform.GetChild(num).transform.eulerAngles;
            num++;
        }
    }

    public void NextPosition()
    {
        if (CameraObj)
        {
            CameraObj.transform.position = DialoguePositions[counter].transform.GetChild(0).transform.position;
            CameraObj.transform.eulerAngles = DialoguePositions[counter].transform.GetChild(0).transform.eulerAngles;
            counter++;
            CancelInvoke("FirstPosition");
        }
        
    }
}
