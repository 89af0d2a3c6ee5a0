/*
 * Asset holding an editable list of in-app product id strings.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IAP ProductID", menuName = "Store/IAP ProductID")]
public class ProductIdData : ScriptableObject
{
	public string[] productID = new string[1];
}
