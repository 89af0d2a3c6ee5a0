/*
 * Base for menu buttons gated by campaign stage. A button is visible when dayUnlock is 0 or
 * maxStage reaches it, and only a positive dayUnlock can start an unlock animation.
 */
using UnityEngine;

public abstract class UnlockableButton : MonoBehaviour {
    [SerializeField]
    private int dayUnlock;

    public abstract void Load();

    public abstract void SaveUnlock();

    public virtual bool CanBeUnlocked() {
        return dayUnlock > 0;
    }

    public bool IsUnlocked() {
        return dayUnlock == 0 || GameData.statistic.data.maxStage >= dayUnlock;
    }
}
