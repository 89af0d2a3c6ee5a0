/*
 * One attribute row. SetUpgrade shows a name, the old value, an arrow and the new value, while
 * SetUnlock shows the name and a single value, hides the arrow and clears the after text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpellUpgradeUI : MonoBehaviour
{
	[SerializeField]
	Text upgradeName;
	[SerializeField]
	Text upgradeBefore;
	[SerializeField]
	Text upgradeAfter;
	[SerializeField]
	GameObject arrow;

	public void SetUpgrade(string name, string before, string after)
	{
		this.upgradeName.text = name + ":";
		upgradeBefore.text = before;
		
		arrow.SetActive(true);
		upgradeAfter.text = after;
	}

	public void SetUnlock(string name, string stat)
	{
		this.upgradeName.text = name + ":";
		upgradeBefore.text = stat;

		arrow.SetActive(false);
		upgradeAfter.text = "";
	}
}
