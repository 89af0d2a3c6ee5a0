/*
 * Sets the reward count from a formula evaluated at the stage before the current one, and displays
 * it.
 */
using UnityEngine;
using TMPro;

public class AttendanceScaledResourceReward : AttendanceResourceReward
{
    [SerializeField]
    TextMeshProUGUI countText;
    [SerializeField]
    SimpleEquation formula;

    void Start()
    {
        count = (int)formula.GetY(GameData.resource.data.stage - 1);
        countText.text = count.ToString();
    }
}
