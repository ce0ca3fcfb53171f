/*
 * Reveals a string one character at a time in a UI Text while this object's AudioSource plays.
 * When done, it shows the Next button of the DialogueHandling on the same object and disables the
 * audio.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TypeWriterEffect : MonoBehaviour
{
    public string fullText;
    public Text Text;

    private string currentText = string.Empty;

    public float delay = 0.1f;

    IEnumerator coroutine;

    public void ShowText(string text,Text TextObj)
    {
        Text = TextObj;
        coroutine = ShowTextFunc();

        // Stops any earlier reveal so two never write the label at once; the new iterator has not
        // started yet, so it is unaffected.
        StopAllCoroutines();
        fullText = string.Empty;
        currentText = string.Empty;

        fullText = text;
        if(GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().enabled = true;
        }
        StartCoroutine(coroutine);
    }

    IEnumerator ShowTextFunc()
    {
        int i;
        // Runs Length + 1 steps, from empty to the full string: for example, "Hi" shows "", "H",
        // "Hi", taking 0.3 s in scaled time at the default delay.
        for (i = 0; i < fullText.Length+1; i++)
        {
            currentText = fullText.Substring(0, i);
            Text.text = currentText;
            yield return new WaitForSeconds(delay);
        }
        if (i >= fullText.Length)
        {
            if(GetComponent<DialogueHandling>())
            {
                GetComponent<DialogueHandling>().NextButtonObj.gameObject.SetActive(true);
                GetComponent<DialogueHandling>().NextButtonObj.GetComponent<Animation>().Play("NextOn");

            }

            if(GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().enabled = false;
            }
        }
    }
}
