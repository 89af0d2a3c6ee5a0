/*
 * Escape closes the confirmation popup when it is open; otherwise it asks to return to the main
 * menu, which loads only on confirm.
 */
using UnityEngine;

public class ShopEscapeKey : MonoBehaviour
{
    [SerializeField]
    private ConfirmationPopup confirmationPopup;
    [SerializeField]
    private SceneTransition sceneTransition;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (confirmationPopup.IsOpen())
                confirmationPopup.OnClose();

            else
                confirmationPopup.SetConfirmationPopup("Exit", "Return to <b>Main Menu</b>?", sceneTransition.LoadMenu);
        }
    }
}
