/*
 * Runs hero summons paid with tickets or with the daily free pull. SummonHero1 and SummonHero10
 * pay first, then OnSummonHero draws ids from the pool, queues each one on the helper tab, which
 * levels it and saves, and passes it to the reveal animation. When tickets are short, the store
 * popup opens on tab 3 instead. The free flag mirrors the saved dailies flag and keeps the single
 * button in its free look.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class HeroSummonManager : MonoBehaviour
{
    [SerializeField] private HeroRevealAnim revealAnim;
    [SerializeField] private HelperTab tab;

    [SerializeField] private HeroPool heroPool;

    [SerializeField] private HeroSummonButton button1;
    [SerializeField] private HeroSummonButton button10;

    [SerializeField] private Canvas popupCanvas;
    [SerializeField] private TextMeshProUGUI timerText;
    [SerializeField] private CanvasEvents storePopup;
    [SerializeField] private Store store;

    private bool freeSummonAvailable = false;

    public void OnDailyReset()
    {
        button1.SetFree();
        timerText.text = "Free Summon <b>AVAILABLE</b>";

        freeSummonAvailable = true;
    }

    private void Start()
    {
        if (!GameData.dailies.data.freeSummoned)
            OnDailyReset();
        UpdateButtons();
    }

    protected void UpdateButtons()
    {
        // While the free pull is up, the single button keeps its free look instead of showing a
        // cost.
        if (!freeSummonAvailable)
            button1.UpdateButton(1);
        button10.UpdateButton(10);
    }

    public void OnUpdate()
    {
        UpdateButtons();

        // Only whole hours are shown, so 5h 40m left reads "5h".
        if (!freeSummonAvailable && GameData.dailies.data.nextReset > System.DateTime.Now)
            timerText.text = "Free Summon in <b>" + GameData.dailies.data.GetTimeTillNextReset().Hours + "h</b>";
    }

    public void SummonHero1()
    {
        // The free pull is used before tickets and is saved before the summon runs.
        if (!GameData.dailies.data.freeSummoned)
        {
            GameData.dailies.data.freeSummoned = true;
            GameData.dailies.Save();
            freeSummonAvailable = false;
        }
        else
        {
            if (GameData.resource.data.ticket < 1)
            {
                storePopup.Enable();
                store.SetTab(3);
                return; // no tickets to summon
            }

            Shop.SpendTicket(1);
            GameData.resource.Save();
        }

        OnUpdate();
        OnSummonHero(1);
    }

    public void SummonHero10()
    {
        if (GameData.resource.data.ticket >=10)
        {
            Shop.SpendTicket(10);
            GameData.resource.Save();

            UpdateButtons();
            OnSummonHero(10);
        }
        else // not enough tickets
        {
            storePopup.Enable();
            store.SetTab(3);
        }
    }

    protected void OnSummonHero(int count)
    {
        revealAnim.SetRevealCount(count);

        // The pool draw, the save and reveal slot i happen per hero, so ten pulls give ten reveal
        // entries in draw order.
        for (int i = 0; i < count; i++)
        {
            int id = heroPool.GetFromPool();
            tab.QueueSummon(id);
            revealAnim.SetHero(i, GameDirectory.hero.Get(id));
        }

        revealAnim.OnAnimBegin(true);
    }
}
