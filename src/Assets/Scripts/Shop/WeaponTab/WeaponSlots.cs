/*
 * Keeps a list of the slot objects spawned under slotParent: Load destroys every listed slot and
 * spawns numSlots new ones, while AddSlots appends without clearing.
 */
using System.Collections.Generic;
using UnityEngine;

// The weapon slots the player owns, and the button that expands them.
public class WeaponSlots : MonoBehaviour
{
    [SerializeField] private GameObject slotPrefab;
    [SerializeField] private Transform slotParent;
    [SerializeField] private GameObject expandButton;

    private List<GameObject> slots = new List<GameObject>();

    public void Load(int numSlots)
    {
        foreach (GameObject slot in slots)
        {
            Destroy(slot);
        }
        // Unity's Destroy only takes effect at frame end, so the list is emptied here to drop the
        // old references at once.
        slots.Clear();
        AddSlots(numSlots);
    }

    public void AddSlots(int count)
    {
        for (int i = 0; i < count; i++)
        {
            slots.Add(Instantiate(slotPrefab, slotParent));
        }
    }

    public void SetExpandable(bool value)
    {
        expandButton.SetActive(value);
    }
}
