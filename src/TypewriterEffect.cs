/*
 * Reveals a UI Text's own string one character at a time, waiting a random real-time interval
 * between the min and max waits before each step. The string is captured on each enable, and
 * typing restarts from empty.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TypewriterEffect : MonoBehaviour
{
    [SerializeField] private float maxWaitBetweenChars = 0.4f;
    [SerializeField] private float minWaitBetweenChars = 0.1f;

    private Text textField;
    private string text;

    private void OnEnable()
    {
        textField = GetComponent<Text>();
        text = textField.text;
        StartCoroutine(TypeLetters());
    }

    private void OnDisable()
    {
        // Disabling stops the typing, so the full string is put back for the next enable.
        textField.text = text;
    }

    private IEnumerator TypeLetters()
    {
        textField.text = string.Empty;
        // The loop runs length + 1 steps so the last step shows the whole string; for example,
        // "Hi" shows "", then "H", then "Hi".
        for (int i = 0; i < text.Length + 1; i++)
        {
            var txt = text.Substring(0, i);
            textField.text = txt;

            float wait = Random.Range(minWaitBetweenChars, maxWaitBetweenChars);
            // Real-time waits keep the typing speed independent of Time.timeScale.
            yield return new WaitForSecondsRealtime(wait);
        }
    }
}
