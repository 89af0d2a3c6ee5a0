/*
 * Unlockable menu button that loads the quest list and saves or checks its unlocked flag.
 */
using UnityEngine;

public class QuestButton : UnlockableButton {
    [SerializeField]
    private QuestList quest;

    public override void Load() {
        quest.Load();
    }

    public override void SaveUnlock() {
        quest.SetUnlocked();
    }

    public override bool CanBeUnlocked() {
        return base.CanBeUnlocked() && !quest.IsUnlocked();
    }
}
