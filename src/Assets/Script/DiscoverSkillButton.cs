/*
 * A discover button priced in elixir. SetCost stores the price and shows it. UpdateButton turns
 * the cost text red and disables the button when elixir is short. OnPurchase spends and saves the
 * elixir only when enough is held, and returns whether it did.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiscoverSkillButton : MonoBehaviour
{
    [SerializeField] private Button button;
    [SerializeField] private TMPro.TextMeshProUGUI costText;
    private int cost;
    public void SetCost(int cost)
    {
        this.cost = cost;
        costText.text = cost.ToString();
    }
    public bool OnPurchase()
    {
        // Holding exactly the cost is enough to buy, so a cost of zero always passes.
        if (GameData.resource.data.elixir >= cost)
        {
            Shop.SpendElixir(cost);
            GameData.resource.Save();
            return true;
        }
        return false;
    }
    public void UpdateButton()
    {
        if (GameData.resource.data.elixir >= cost)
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
