/*
 * Crate purchase button whose cost label turns red and whose button is disabled while the stored
 * crate count is below cost.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WeaponCrateButton : MonoBehaviour
{
	protected Button button;

	[SerializeField]
	protected TextMeshProUGUI costText;

	public int cost;

	private void Awake()
	{
		button = GetComponent<Button>();
	}
	
	void Start()
	{
		costText.text = cost.ToString();
	}

	/// <summary>
	/// Unlike UpdateButton, an affordable crate becomes clickable only if interactable is true;
	/// Awake must have run first.
	/// </summary>
	public void SetButton(bool interactable)
	{
		if (GameData.resource.data.crate < cost)
		{
			button.interactable = false;
			costText.color = Color.red;
		}
		else
		{
			button.interactable = interactable;
			costText.color = Color.white;
		}
	}

	public void UpdateButton()
	{
		if (GameData.resource.data.crate >= cost)
		{
			button.interactable = true;
			costText.color = Color.white;
		}
		else
		{
			button.interactable = false;
			costText.color = Color.red;
		}
	}
}
