/*
 * Remembers the last object to enter the trigger and clears it on any exit. A pick counts only
 * when that object carries a CrateWeaponUI, and GetID returns -1 when nothing is held.
 */
using UnityEngine;

public class WeaponCratePick : MonoBehaviour
{
    private GameObject pickedWeapon;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        pickedWeapon = collision.gameObject;
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        pickedWeapon = null;
    }
    public bool IsPick()
    {
        return pickedWeapon != null && pickedWeapon.GetComponent<CrateWeaponUI>() != null;
    }
    public int GetID()
    {
        if(pickedWeapon)
            return pickedWeapon.GetComponent<CrateWeaponUI>().id;
        return -1;
    }
}
