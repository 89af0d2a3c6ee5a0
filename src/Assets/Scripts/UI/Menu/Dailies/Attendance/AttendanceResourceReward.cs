/*
 * Attendance day reward that marks the day claimed, adds count units of the configured resource,
 * saves resources, and plays the bar animation only when a bar is assigned.
 */
using UnityEngine;

public class AttendanceResourceReward : AttendanceRewardUI {
    [SerializeField]
    private Resource resource;
    [SerializeField]
    protected int count;

    [SerializeField]
    private ResourceBar reBar;
    [SerializeField]
    private int animCount = 5;

    public override void OnClaim() {
        base.OnClaim();

        Shop.AddResource(resource, count);
        GameData.resource.Save();

        if(reBar) {
            reBar.PurchaseAnim(transform.position, animCount);
        }
    }
}
