/*
 * Fills the campaign day label and asks for confirmation before loading campaign mode through the
 * scene transition.
 */
using TMPro;
using UnityEngine;

public class GamemodeSelection : MonoBehaviour
{
	[SerializeField] private ConfirmationPopup confirmationPopup;
	[SerializeField] private SceneTransition transition;
	[SerializeField] private TextMeshProUGUI campaignDay;

	public void OnCanvasEnabled()
	{
		campaignDay.text = "DAY " + GameData.resource.data.stage;
		// The best day reached is shown only when it is above the current day. For example,
		// current 3 and max 7 gives "DAY 3 of 7".
		if (GameData.statistic.data.maxStage > GameData.resource.data.stage)
		{
			campaignDay.text += " <i><color=#bbbbbb>of " + GameData.statistic.data.maxStage + "</color></i>";
		}
	}

	public void OnCampaign()
	{
		confirmationPopup.SetConfirmationPopup("Campaign Mode", "Start <b>Day " + GameData.resource.data.stage + "</b> of <b>Campaign Mode</b>?", transition.LoadCampaignMode);
	}
}
