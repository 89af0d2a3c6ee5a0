/*
 * Unlockable menu button that hands loading and unlock saving to the attendance manager, and
 * offers unlocking only while attendance is locked.
 */
using UnityEngine;

public class AttendanceButton : UnlockableButton {
    [SerializeField]
    private AttendanceRewardManager attendance;

    public override void Load() {
        attendance.Load();
    }

    public override void SaveUnlock() {
        attendance.SetUnlocked();
    }

    public override bool CanBeUnlocked() {
        return base.CanBeUnlocked() && !attendance.IsUnlocked();
    }
}
