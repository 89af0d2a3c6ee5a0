/*
 * Opens registered popups one after another in Index order, each opening when the previous one's
 * disable event fires. Popups register through SetAutoPopup before the chain starts. Empty slots
 * are skipped. Once the chain runs past the last slot, runTimeOver is set, and later registrations
 * open immediately instead of waiting for the chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class AutoPopupManager : MonoBehaviour
{
    public enum Index {
        IdleProgress,
        Attendance,
        ReviewPrompt,
        Num_Popups
    };

    [SerializeField]
    float autoPopupDelay = 0.5f;

    int currentIndex = -1;
    CanvasEvents[] popup = new CanvasEvents[(int)Index.Num_Popups];
    bool runTimeOver = false;

    IEnumerator RunAutoPopup()
    {
        yield return new WaitForSeconds(autoPopupDelay);
        DoAutoPopup();
    }

    public void OnAutoPopup()
    {
        StartCoroutine(RunAutoPopup());
    }

    public void SetAutoPopup(CanvasEvents popup, Index index)
    {
        if (runTimeOver)
        {
            popup.Enable();
            return;
        }
        this.popup[(int)index] = popup;
    }

    void DoAutoPopup()
    {
        // Detaches from the popup that just closed, so that reopening it later does not advance
        // the chain again.
        if (currentIndex >= 0)
            popup[currentIndex].GetOnDisable().RemoveListener(DoAutoPopup);
        if (++currentIndex < (int)Index.Num_Popups)
        {
            while (popup[currentIndex] == null)
            {
                ++currentIndex;
                if (currentIndex >= (int)Index.Num_Popups)
                {
                    runTimeOver = true;
                    return;
                }
            }
            popup[currentIndex].GetOnDisable().AddListener(DoAutoPopup);
            popup[currentIndex].Enable();
            return;
        }
        runTimeOver = true;
        
    }
}
