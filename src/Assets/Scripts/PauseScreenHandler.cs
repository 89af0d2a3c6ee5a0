/*
 * Handles the pause menu's buttons. Restart and return first show a confirmation popup, which runs
 * the matching private method as its callback. A player still on day 1 with a furthest stage of 1
 * is treated apart: returning goes to the menu without saving, and restarting skips the save.
 */
using UnityEngine;

public class PauseScreenHandler : MonoBehaviour
{
    [SerializeField] CanvasEvents canvasEvent;
    [SerializeField] ConfirmationPopup confirmationPopup;
    [SerializeField] SceneTransition transition;
    public void OnPause()
    {
        canvasEvent.Enable();
    }

    void Restart()
    {
        // Saves only when there is progress past day 1.
        if ((GameData.resource.data.stage > 1) || (GameData.statistic.data.maxStage > 1)) GameData.resource.Save();
        transition.LoadCampaignMode();
    }

    public void OnRestart()
    {
        confirmationPopup.SetConfirmationPopup("Restart Day", "Are you sure you want to restart <b>Day " + StageManager.GetStageNo() + "</b>?", Restart);
    }

    void ReturnToShop()
    {
        // Statistics are merged into the saved statistic data before both saves, and the scene
        // loads only after saving.
        GameplayStatistics.SaveStatistics(GameData.statistic.data);
        GameData.statistic.Save();
        GameData.resource.Save();
        transition.LoadShop();
    }

    void ReturnToMenu()
    {
        transition.LoadMenu();
    }

    public void OnReturn()
    {
        if (GameData.resource.data.stage == 1 && GameData.statistic.data.maxStage == 1)
        {
            confirmationPopup.SetConfirmationPopup("Return To Menu", "Are you sure you want to return back to the <b>Menu</b>?", ReturnToMenu);
        }
        else
        {
            confirmationPopup.SetConfirmationPopup("Return To Shop", "Are you sure you want to return back to the <b>Shop</b>?", ReturnToShop);
        }
    }
}
