/*
 * Keeps one stat's upgrade button in step with the stat and the player's gold. It shows either the
 * cost or the maxed label, and forwards clicks with the stat id.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class StatUpgradeButton : MonoBehaviour
{
	private Button button;

	[SerializeField] private GameObject costGo;
	[SerializeField] private TextMeshProUGUI costText;

	[SerializeField] private TextMeshProUGUI maxedText;

	private void Awake()
    {
		// Cached here, so UpdateButton and SetOnUpgrade need Awake to have run.
		button = GetComponent<Button>();
	}

	/// <summary>
	/// Shows only the passed object, out of the cost group and the maxed label, and hides the
	/// other.
	/// </summary>
	private void SetActive(GameObject go)
    {
		costGo.SetActive(costGo == go);
		maxedText.gameObject.SetActive(maxedText.gameObject == go);
	}

	public void UpdateButton(StatUI stat)
    {
		if (stat.IsMaxed())
        {
			SetActive(maxedText.gameObject);
			button.interactable = false;
        }
        else
        {
			SetActive(costGo);
			costText.text = stat.GetCost().ToString();

			// An unaffordable cost turns red and disables the button.
			if (GameData.resource.data.gold >= stat.GetCost())
            {
				costText.color = Color.white;
				button.interactable = true;
			}
			else
            {
				costText.color = Color.red;
				button.interactable = false;
			}
        }
    }

    public void SetOnUpgrade(STAT id, UnityAction<STAT> OnClick)
	{
		// Each call adds another listener, so calling twice fires OnClick twice per click.
		button.onClick.AddListener(() => 
		{
			OnClick(id); 
		});
	}
}
