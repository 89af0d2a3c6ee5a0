/*
 * Shared resource type, ruby cost and animation count fields for resource store item assets.
 */
using UnityEngine;

public abstract class StoreBaseResourceData : StoreItemData
{
	[SerializeField] protected Resource resource = Resource.MAX_RESOURCE;
	[SerializeField] protected int cost;
	[SerializeField] protected int purchaseAnimCount;
}
