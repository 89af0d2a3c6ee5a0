/*
 * Triggers the resource bar's purchase animation from this object's position with the configured
 * count.
 */
using UnityEngine;

public class PurchaseAnimTest : MonoBehaviour
{
    [SerializeField]
    private int count = 10;

    [SerializeField]
    private ResourceBar reBar;

    public void OnPurchase()
    {
        reBar.PurchaseAnim(transform.position, count);
    }
}
