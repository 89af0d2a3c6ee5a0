/*
 * Base asset for store items: it clones the item prefab under the given parent, and subclasses
 * configure the clone.
 */
using UnityEngine;

public abstract class StoreItemData : ScriptableObject
{
	[SerializeField] private GameObject storePrefab;

	[SerializeField] protected Sprite icon;
	[SerializeField] protected string desc = "";

	public virtual GameObject Instantiate(Store store, Transform content)
	{
		return Instantiate(storePrefab, content);
	}
}
