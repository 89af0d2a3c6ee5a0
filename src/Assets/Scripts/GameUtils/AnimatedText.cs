/*
 * Types a string into a TextMeshPro label a few characters per frame, using unscaled time so it
 * keeps running while the game is paused, and plays a sound on frames that add characters. A
 * second coroutine blinks an underscore cursor by adding and removing a trailing character.
 * StartAnimation stops every coroutine, including the cursor blink, clears the label and returns
 * the expected typing time in seconds.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class AnimatedText : MonoBehaviour
{
    [SerializeField]
    float textPerSecond = 5;
    [SerializeField]
    float tailTime = 0.05f;
    [SerializeField]
    TextMeshProUGUI textUI;
    [SerializeField]
    AudioSourceComponent audioSource;

    bool tail = false;
    Coroutine AnimationCoroutine = null;

    void Awake()
    {
        textUI.text = "";
        if (tailTime > 0)
            StartCoroutine(FlashTail());
    }

    IEnumerator FlashTail()
    {
        while (true)
        {
            tail = !tail;
            if (tail)
                textUI.text += '_';
            else
                textUI.text = textUI.text.Remove(textUI.text.Length - 1);
            yield return new WaitForSecondsRealtime(tailTime);
        }
    }

    IEnumerator RunAnimation(string text)
    {
        // Time is counted in characters, so each whole unit reveals one more character; at 5 per
        // second, a 10-character string takes 2 seconds.
        float time = text.Length;
        int iterator = 0;
        float timer = 0;
        while (timer < time)
        {
            timer += Time.unscaledDeltaTime * textPerSecond;
            string revealed = "";
            while (timer > iterator && iterator < text.Length)
            {
                revealed += text[iterator];
                ++iterator;
            }
            if (revealed.Length > 0)
            {
                if (audioSource)
                    audioSource.Play();
                textUI.text += revealed;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Start animating a string.
    /// </summary>
    /// <param name="text"> - string to be animated.</param>
    /// <returns> - when AnimatedText will stop animating.</returns>
    public float StartAnimation(string text)
    {
        StopAllCoroutines();
        textUI.text = "";
        AnimationCoroutine = StartCoroutine(RunAnimation(text));
        return text.Length / textPerSecond;
    }
}
