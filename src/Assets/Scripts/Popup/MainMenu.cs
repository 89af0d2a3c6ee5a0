/*
 * Drives the title screen: it loads saved resource and statistic data on Start, sends a tap to the
 * next scene, and turns the Escape key into an exit prompt.
 */
using UnityEngine;
using UnityEngine.Events;

public class MainMenu : MonoBehaviour
{
    [SerializeField]
    private SceneTransition sceneTransition;

    [SerializeField]
    private ConfirmationPopup confirmationPopup;

    private ResourceDataManager resourceData = new ResourceDataManager();

    private StatisticDataManager statisticData = new StatisticDataManager();

    private void Start()
    {
        resourceData.Load();
        statisticData.Load();
    }

    public void OnTapAnywhere()
    {
        if (sceneTransition.IsInTransit())
        {
            return;
        }
        // The tap goes to campaign mode only when the current stage and the recorded best stage
        // are both 1; any other save goes to the shop.
        if (resourceData.data.stage == 1 && statisticData.data.maxStage == 1)
        {
            sceneTransition.LoadCampaignMode();
        }
        else
        {
            sceneTransition.LoadShop();
        }
    }

    private void Update()
    {
        // On Android the back button arrives as Escape; confirming the popup calls
        // Application.Quit.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            confirmationPopup.SetConfirmationPopup(
                "Exit", 
                "<color=red><b><i>Are you sure you want to exit?</i></b></color>",
                Application.Quit
            );
        }
    }
}
