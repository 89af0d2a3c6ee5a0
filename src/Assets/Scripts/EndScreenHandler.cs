/*
 * Reveals the objects in textList one at a time on real time, so Time.timeScale does not affect
 * the sequence. Subclasses fill textList and react in OnPopupEnd after the last object appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndScreenHandler: MonoBehaviour
{
    [SerializeField] protected float initialDelay;
    [SerializeField] protected float textPopupRate = 0.5f;

    protected List<GameObject> textList = new List<GameObject>();

    [SerializeField] private AudioSource textPopupAudio;

    protected IEnumerator PopupText()
    {
        foreach (GameObject text in textList)
        {
            text.SetActive(false);
        }
        
        if (initialDelay > 0)
        {
            yield return new WaitForSecondsRealtime(initialDelay);
        }

        foreach (GameObject text in textList)
        {
            // The wait comes before each activation, so the first item appears initialDelay plus
            // textPopupRate after the start.
            yield return new WaitForSecondsRealtime(textPopupRate);
            text.SetActive(true);

            if (textPopupAudio)
            {
                textPopupAudio.Play();
            }

        }

        OnPopupEnd();
    }

    protected virtual void OnPopupEnd()
    {
    }
    public virtual void StartPopupText()
    {
        // Stopping running coroutines first makes a repeat call restart the sequence instead of
        // running two reveals at once.
        StopAllCoroutines();
        StartCoroutine(PopupText());
    }
}
