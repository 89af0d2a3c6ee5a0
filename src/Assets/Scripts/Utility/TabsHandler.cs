/*
 * Switches between pages using a button row. The active page's button is made non-interactable,
 * and only the current page's content is enabled.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TabsHandler : MonoBehaviour
{
    [SerializeField] protected Button[] tabList = new Button[1];
    /// <summary>
    /// Indexed in step with tabList, and Start walks contentList, so tabList must be at least as
    /// long.
    /// </summary>
    [SerializeField] protected CanvasEvents[] contentList = new CanvasEvents[1];
    [SerializeField] private int currentTab;

    public void SetTab(int tab)
    {
        // Selecting the tab that is already current does nothing.
        if (currentTab != tab)
        {
            tabList[currentTab].interactable = true;
            tabList[tab].interactable = false;

            contentList[currentTab].Disable();
            contentList[tab].Enable();

            currentTab = tab;
        }
    }

    /// <summary>
    /// Only the starting page is enabled here. Other pages keep whatever state they have.
    /// </summary>
    protected virtual void Start()
    {
        for (int i = 0; i < contentList.Length; i++)
        {
            tabList[i].interactable = (i != currentTab);
        }

        contentList[currentTab].Enable();
    }

}
