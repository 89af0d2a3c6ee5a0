/*
 * One attendance day tile: the tick shows once the day is claimed, and the lock hides on claim or
 * on the current day. Subclasses extend OnClaim to grant the reward.
 */
using UnityEngine;

public class AttendanceRewardUI : MonoBehaviour {
    [SerializeField]
    private GameObject tickGo;

    [SerializeField]
    private GameObject lockedGo;

    private void Awake() {
        SetClaimed(false);
    }

    public void SetClaimed(bool claimed) {
        tickGo.SetActive(claimed);
        lockedGo.SetActive(!claimed);
    }

    public void OnCurrentDay() {
        lockedGo.SetActive(false);
    }

    public virtual void OnClaim() {
        SetClaimed(true);
    }
}
