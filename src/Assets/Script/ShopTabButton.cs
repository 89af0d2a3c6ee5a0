/*
 * Wraps a tab button. OnTab asks the shop to switch to this button's tab, OnClick fires the
 * button's listeners from code, and interactable passes through to the Button's own property.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopTabButton : MonoBehaviour
{
    public Shop.Tab tab;
    [SerializeField] private Shop shop;
    [SerializeField] private Button button;
    public void OnClick()
    {
        button.onClick.Invoke();
    }
    public bool interactable
    {
        get { return button.interactable; }
        set { button.interactable = value; }
    }

    public void OnTab()
    {
        shop.SwitchTab(tab);
    }
}
