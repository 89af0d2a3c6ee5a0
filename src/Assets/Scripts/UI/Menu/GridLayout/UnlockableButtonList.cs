/*
 * Loads every assigned button whose stage has been reached, and queues an unlock animation for
 * those not yet saved as unlocked. It hides the others, then packs the visible buttons.
 */
using UnityEngine;

public class UnlockableButtonList : InteractiveLayout {
    [SerializeField]
    private UnlockableButton[] unlock = new UnlockableButton[3];
    [SerializeField]
    private UnlockAnimQueue unlockAnim;

    public void Load() {
        for(int i = 0; i < unlock.Length; i++) {
            if(unlock[i]) {
                if(unlock[i].IsUnlocked()) {
                    unlock[i].Load();

                    if(unlock[i].CanBeUnlocked()) {
                        unlockAnim.QueueButtonAnim(unlock[i]);
                    }
                }
                else {
                    unlock[i].gameObject.SetActive(false);
                }
            }
        }
        UpdateLayout();
    }
}
