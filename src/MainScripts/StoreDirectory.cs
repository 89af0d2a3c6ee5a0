/*
 * Holds the item list for each store page, and builds a page by asking each item, in array order,
 * to instantiate itself under the given content transform.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "StoreDirectory", menuName = "Directory/StoreDirectory")]
public class StoreDirectory : ScriptableObject
{
	public StoreItemData[] rubyPage = new StoreItemData[1];
	public StoreItemData[] packsPage = new StoreItemData[1];
	public StoreItemData[] goldPage = new StoreItemData[1];
    public StoreItemData[] weaponPage = new StoreItemData[1];
    public StoreItemData[] heroPage = new StoreItemData[1];
    public StoreItemData[] elixirPage = new StoreItemData[1];

    public void GeneratePage(Store store, Transform content, StoreItemData[] page)
	{
		for (int i = 0; i < page.Length; i++)
		{
			page[i].Instantiate(store, content);
		}
	}
}
