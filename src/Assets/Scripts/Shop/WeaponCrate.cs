/*
 * Runs a crate opening: check for a free slot, charge the crate, reset the doors and icons, then
 * scroll a strip of weapon icons until one lands under the pick trigger. The two coroutines work
 * together, with speed rising, then falling, then holding at a slow crawl. Update moves the strip
 * every frame by currentSpeed. While opening is set, every collider that leaves this object's
 * trigger recycles the frontmost icon to the back with a new weapon from the pool. first and last
 * index that ring. The weapon under the pick is granted, and the buttons come back once it
 * settles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeaponCrate : MonoBehaviour
{
    [SerializeField]
    private WeaponTab tab;
    [SerializeField]
    private Canvas canvas;
    [SerializeField]
    private CanvasEvents canvasEvents;
    [SerializeField]
    private WeaponRevealAnim revealAnim;
    [SerializeField]
    private WeaponCrateButton openButton;
    [SerializeField]
    private Button closeButton;
    [SerializeField]
    private Button storeButton;

    [SerializeField]
    private float delay = 2;
    [SerializeField]
    private float topSpeed = 1000.0f;
    /// <summary>
    /// Units per second that Update adds to the strip's x position.
    /// </summary>
    private float currentSpeed = 0.0f;
    /// <summary>
    /// Grows every frame, so speed changes faster the longer each phase lasts.
    /// </summary>
    private float acceleration = 0.0f;
    [SerializeField]
    private float baseAcceleration;
    [SerializeField]
    private float accelerationGain = 1000.0f;
    [SerializeField]
    private float baseDeceleration;
    [SerializeField]
    private float decelerationGain = 100.0f;
    [SerializeField]
    private float secondWindSpeed = 5.0f;
    [SerializeField]
    private float secondWindDeceleration = 5.0f;
    [SerializeField]
    private float secondWindMinSpeed = 5.0f;

    [SerializeField]
    private List<CrateWeaponUI> weaponIcon = new List<CrateWeaponUI>();
    private Vector3 iconParentPosition;
    private List<Vector3> iconPositions = new List<Vector3>();
    [SerializeField]
    private PositionLerp door1;
    [SerializeField]
    private PositionLerp door2;
    [SerializeField]
    private float crateResetDelay = 1.0f;
    [SerializeField]
    private float delayBetweenOpens = 1.0f;

    [SerializeField]
    private WeaponPool weaponPool;
    /// <summary>
    /// first is the frontmost icon, the next to be recycled, and last is the rearmost.
    /// </summary>
    private int first = 0;
    private int last = 0;
    [SerializeField]
    private WeaponCratePick pick;
    [SerializeField]
    private QuestList quest;
    [SerializeField]
    private ConfirmationPopup confirmationPopup;


    [SerializeField]
    private Transform travelator;
    private bool opening;

    public void OpenCrate()
    {
        // With no free slot, only the popup is shown and no crate is charged.
        if (tab.HasEmptySlot())
        {

            Shop.OpenCrate(1);
            openButton.SetButton(false);
            // These stay disabled until StartDecelerate finishes the pick.
            storeButton.interactable = closeButton.interactable = false;
            first = 0;
            last = weaponIcon.Count - 1;
            // Both coroutines run at the same time, and StartAccelerate waits for the door state
            // before moving.
            StartCoroutine(OnOpenCrate());  // Reset Icon positions and weapons.
            StartCoroutine(StartAccelerate());  // Accelerates the travelator.
        }
        else
            confirmationPopup.SetConfirmationPopup("Insufficient Slots", "<b><color=red>Insufficient slots available.</color></b> Free up some space by selling weapons or expanding slots.", canvasEvents.Disable);
    }

    private void Start()
    {
        // Caches the starting positions of the icon parent and of each icon so every opening can
        // restore them.
        iconParentPosition = weaponIcon[0].transform.parent.localPosition;
        for (int i = 0; i < weaponIcon.Count; i++)
            iconPositions.Add( weaponIcon[i].transform.localPosition);

        openButton.UpdateButton();
    }
    
    private IEnumerator OnOpenCrate()
    {
        // Doors left out of ORIGINAL_TARGET are lerped back first, and the reset waits for their
        // completion time plus crateResetDelay.
        if (door1.GetState() != PositionLerp.LerpState.ORIGINAL_TARGET)
        {
            door1.LerpBack();
            door2.LerpBack();
            yield return new WaitForSeconds(door1.completionTime + crateResetDelay);
        }

        weaponIcon[0].transform.parent.localPosition = iconParentPosition;
        for (int i = 0; i < weaponIcon.Count; i++)
        {
            weaponIcon[i].transform.localPosition = iconPositions[i];
            // Each icon gets a fresh weapon from the pool on every opening.
            weaponIcon[i].SetWeapon(GameDirectory.weapon.Get(weaponPool.GetFromPool()));
        }

        door1.LerpToTarget();
        door2.LerpToTarget();
    }

    private IEnumerator StartAccelerate()
    {
        yield return new WaitForSeconds(delay);

        // Waits until door1 reports ORIGINAL_TARGET, the same state OnOpenCrate checks.
        while (door1.GetState() != PositionLerp.LerpState.ORIGINAL_TARGET)
            yield return null;
        
        opening = true;
        acceleration = baseAcceleration;

        // For example, with base acceleration 0 and a gain of 1000, acceleration is about 1000t
        // and speed about 500t², reaching 1000 after roughly 1.4 seconds.
        while (currentSpeed < topSpeed)
        {
            currentSpeed += acceleration * Time.deltaTime;
            acceleration += accelerationGain * Time.deltaTime;
            yield return null;
        }
        StartCoroutine(StartDecelerate());
    }

    private IEnumerator StartDecelerate()
    {
        acceleration = baseDeceleration;
        // Speed can dip below zero on the last frame; the reset below overwrites that value.
        while (currentSpeed > 0)
        {
            currentSpeed -= acceleration * Time.deltaTime;
            acceleration += decelerationGain * Time.deltaTime;
            yield return null;
        }

        // Travelator pick.
        currentSpeed = secondWindSpeed;
        // The crawl slows by secondWindDeceleration per second but is floored at
        // secondWindMinSpeed, so the strip keeps moving until an icon sits under the pick.
        while (!pick.IsPick())
        {
            if(currentSpeed > secondWindMinSpeed)
                currentSpeed -= secondWindDeceleration * Time.deltaTime;
            else
                currentSpeed = secondWindMinSpeed;

            yield return null;
        }
        // The id is read while the pick still holds the icon, before the strip stops.
        int id = pick.GetID();
        currentSpeed = 0;
        // Clearing opening stops icon recycling for the rest of this opening.
        opening = false;

        yield return new WaitForSeconds(delayBetweenOpens);

        // Proper weapon behaviour
        openButton.SetButton(true);
        storeButton.interactable = closeButton.interactable = true;
        revealAnim.SetWeapon(GameDirectory.weapon.Get(id));
        revealAnim.OnAnimBegin(true);
        GameData.resource.Save();
        // The granted weapon is the one under the pick, not a new draw from the pool.
        tab.AddWeapon(id);
        quest.OnUpdate(QUEST.OPEN_CRATES);
    }

    private void Update()
    {
        travelator.localPosition += Vector3.right * (Time.deltaTime * currentSpeed);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Recycle weapon Icon
        if(opening)
        {
            // Places the front icon 200 units to the left of the rearmost one, makes it the new
            // rear, then moves first on with wraparound; with 5 icons, first 0 and last 4 become
            // first 1 and last 0.
            weaponIcon[first].transform.localPosition = weaponIcon[last].transform.localPosition + Vector3.left * 200;
            weaponIcon[first].SetWeapon(GameDirectory.weapon.Get(weaponPool.GetFromPool()));
            last = first;
            first = first+1 >= weaponIcon.Count ? 0 : first + 1;
        }
    }

    public void OnClosePopup()
    {
        // Snaps the doors back without a lerp.
        door1.SetToOriginal();
        door2.SetToOriginal();
    }
}
