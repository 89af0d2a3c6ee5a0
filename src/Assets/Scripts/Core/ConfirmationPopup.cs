/*
 * Runs one reusable confirmation popup. SetConfirmationPopup fills the texts, replaces the stored
 * callback and shows the canvas. OnConfirmation runs the callback once, clears it and hides the
 * popup.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

public class ConfirmationPopup : MonoBehaviour
{
    [SerializeField] private CanvasEvents canvasEvent;
    [SerializeField] private TextMeshProUGUI headerText;
    [SerializeField] private TextMeshProUGUI descText;
    [SerializeField] private Button confirmButton;

    private UnityEvent onConfirm = new UnityEvent();

    public void SetConfirmationPopup(string header, string desc, UnityAction onConfirm)
    {
        headerText.text = header;
        descText.text = desc;
        // Clearing first keeps only the latest callback, and a null callback leaves confirming
        // with no action.
        this.onConfirm.RemoveAllListeners();
        if (onConfirm != null)
        {
            this.onConfirm.AddListener(onConfirm);
        }
        canvasEvent.Enable();
    }

    public void OnConfirmation()
    {
        onConfirm.Invoke();
        onConfirm.RemoveAllListeners();
        canvasEvent.Disable();
    }

    public Button GetConfirmationButton()
    {
        return confirmButton;
    }

    public void OnClose()
    {
        // Closing hides the popup without clearing the callback; the next SetConfirmationPopup
        // call replaces it.
        canvasEvent.Disable();
    }

    public bool IsOpen()
    {
        return canvasEvent.IsEnabled();
    }
}
