/*
 * Fills the rewind popup with the current day, resources and expected elixir gain each time its
 * canvas is enabled. Confirming through the popup closes the canvas and then runs the prestige.
 */
using TMPro;
using UnityEngine;

public class PrestigePopup : MonoBehaviour
{
    [SerializeField] PrestigeManager prestige;
    [SerializeField] TextMeshProUGUI goldText, rubyText, crateText, ticketText, elixirText, elixirGainText, stageText, descText;
    [SerializeField] ConfirmationPopup confirmationPopup;
    [SerializeField] CanvasEvents canvasEvent;
    public void OnCanvasEnabled()
    {
        stageText.text = "Day " + GameData.resource.data.stage;
        // The target day comes from PrestigeManager.GetResetStage.
        descText.text = "Rewind back to <color=red><b>Day " + prestige.GetResetStage() + "</b></color> to gain <color=#ff00ff><b>elixir</b></color> to permanently enhance your capabilities.";
        goldText.text = GameData.resource.data.gold.ToString();
        rubyText.text = GameData.resource.data.ruby.ToString();
        crateText.text = GameData.resource.data.crate.ToString();
        ticketText.text = GameData.resource.data.ticket.ToString();
        elixirText.text = GameData.resource.data.elixir.ToString();
        int raw = prestige.GetRawElixirGain();
        // The bonus is the total gain minus the raw gain. It is shown in brackets only when
        // positive: raw 10 with total 13 shows "10 (+3)".
        int elixirGain = prestige.GetElixirGain() - raw;
        elixirGainText.text = raw.ToString();
        if (elixirGain > 0)
        {
            elixirGainText.text += " (+" + elixirGain.ToString() + ")";
        }
    }

    void Prestige()
    {
        // The canvas is disabled before the prestige runs.
        canvasEvent.Disable();
        prestige.Prestige();
    }

    public void OnPrestige()
    {
        confirmationPopup.SetConfirmationPopup("Rewind", "Are you sure you want to <b>Rewind</b>? <color=red><i>This action cannot be undone.</i></color>", Prestige);
    }
}
