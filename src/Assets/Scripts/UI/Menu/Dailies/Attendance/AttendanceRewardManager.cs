using System.Collections.Generic;
using UnityEngine;

public class AttendanceRewardManager : MonoBehaviour {
    [SerializeField]
    private CanvasEvents canvasEvent;

    [SerializeField]
    private GameObject currentDayIndicator;
    [SerializeField]
    private List<AttendanceRewardUI> attendanceReward;

    private int currentDay;

    [SerializeField]
    private AttendanceRewardButton button;

    [SerializeField]
    private AutoPopupManager autoPopup;
    [SerializeField]
    private float autoPopupDelay = 1.5f;

    public void OnDailyReset() {
        button.OnDailyReset();

        if(currentDay < attendanceReward.Count) {
            attendanceReward[currentDay].OnCurrentDay();
        }
    }

    private void SetCurrentDayIndicator(int currentDay) {
        currentDayIndicator.transform.position = attendanceReward[currentDay].transform.position;
        currentDayIndicator.GetComponent<RectTransform>().sizeDelta = attendanceReward[currentDay].GetComponent<RectTransform>().sizeDelta + new Vector2(16.0f, 16.0f);
    }

    public void Load() {
        currentDay = GameData.dailies.data.attendanceStreak % attendanceReward.Count;

        SetCurrentDayIndicator(currentDay);

        for(int i = 0; i < currentDay; i++) {
            attendanceReward[i].SetClaimed(true);
        }

        if(button.Load()) {
            attendanceReward[currentDay].OnCurrentDay();
        }

        if(!GameData.dailies.data.claimedAttendance) {
            autoPopup.SetAutoPopup(canvasEvent, AutoPopupManager.Index.Attendance);
        }
    }

    public bool IsUnlocked() {
        return GameData.dailies.data.attendanceUnlocked;
    }

    public void SetUnlocked() {
        if(!GameData.dailies.data.attendanceUnlocked) {
            GameData.dailies.data.attendanceUnlocked = true;
            GameData.dailies.Save();
        }
    }

    public void OnClaimAttendance() {
        if(currentDay >= attendanceReward.Count) {
            foreach(AttendanceRewardUI reward in attendanceReward) {
                reward.SetClaimed(false);
            }
            currentDay = 0;
        }

        attendanceReward[currentDay].OnClaim();
        button.OnClaim();

        if(++currentDay < attendanceReward.Count) {
            SetCurrentDayIndicator(currentDay);
        }
        else {
            SetCurrentDayIndicator(0);
        }

        GameData.dailies.data.claimedAttendance = true;
        GameData.dailies.data.attendanceStreak++;
        GameData.dailies.Save();
    }

    public void ResetAttendance() {
        GameData.dailies.data.attendanceStreak = 0;
        GameData.dailies.Save();

        foreach(AttendanceRewardUI reward in attendanceReward) {
            reward.SetClaimed(false);
        }
        currentDay = 0;

        SetCurrentDayIndicator(currentDay);
        attendanceReward[currentDay].OnCurrentDay();
    }

#if UNITY_EDITOR
    private void Update() {
        if(Input.GetKeyDown(KeyCode.V)) {
            OnDailyReset();
        }

        if(Input.GetKeyDown(KeyCode.P)) {
            ResetAttendance();
        }
    }
#endif
}
