using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a text into a Text one letter at a time.
/// </summary>
public class TypeWriterEffect : MonoBehaviour
{
    public float letterDelay = 0.05f;
    string fullText;
    Text target;

    public void ShowText(string text, Text target)
    {
        fullText = text;
        this.target = target;
        target.text = "";
        Invoke("NextLetter", letterDelay);
    }

    void NextLetter()
    {
        target.text = fullText.Substring(0, target.text.Length + 1);
        if (target.text.Length < fullText.Length)
        {
            Invoke("NextLetter", letterDelay);
        }
    }
}
