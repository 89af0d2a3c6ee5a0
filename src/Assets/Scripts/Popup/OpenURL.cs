/*
 * Opens the configured address in the system browser. It asks first through the confirmation popup
 * when one is assigned, and opens straight away when none is.
 */
using UnityEngine;
using UnityEngine.Events;

public class OpenURL : MonoBehaviour
{
    [TextArea(15, 10)]
    [SerializeField]
    private string url = "";

    [SerializeField]
    private string urlName = "";

    [SerializeField]
    private ConfirmationPopup confirmationPopup;

    public void OnOpenURL()
    {
        if (confirmationPopup != null)
        {
            confirmationPopup.SetConfirmationPopup("External Site", "Visit " + urlName + "?", DoOpenURL);
        }
        else
        {
            DoOpenURL();
        }
    }

    private void DoOpenURL()
    {
        Application.OpenURL(url);
    }
}
