/*
 * Unlockable menu button that hands loading and unlock saving to the achievement list, and offers
 * unlocking only while that list is still locked.
 */
using UnityEngine;

public class AchievementButton : UnlockableButton {
    [SerializeField]
    private AchievementList achievement;

    public override void Load() {
        achievement.Load();
    }

    public override void SaveUnlock() {
        achievement.SetUnlocked();
    }

    public override bool CanBeUnlocked() {
        return base.CanBeUnlocked() && !achievement.IsUnlocked();
    }
}
