/*
 * Lays out hero cards in a four-column grid inside a scrolling content rect. Cards are kept in a
 * dictionary keyed by id for lookup, and also in a list that holds their display order. Add places
 * a new card at the next grid slot and grows the content height. Sort picks a comparison from
 * sortState, sorts the list and repositions every card by its new index. Clear destroys all cards
 * and empties both collections.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroUIList : MonoBehaviour
{
    [SerializeField] private RectTransform Content;
    [SerializeField] private GameObject HeroUIPrefab;
    [SerializeField] private GameObject listParent;
    [HideInInspector] public SortState sortState;
    [HideInInspector] public SortOrder sortOrder;
    [SerializeField] private Vector2 advance = new Vector2(224, 292); //advance.x represents the horizontal distance between each HeroUI objects; advance.y represents the vertical distance between each HeroUI objects. 
    [SerializeField] private float minimumRows = 3;
    [SerializeField] private Vector2 initialAdvance;
    private Dictionary<int, HeroUI> heroUI = new Dictionary<int, HeroUI>();
    private List<HeroUI> sortList = new List<HeroUI>();
    public HeroUI Get(int id)
    {
        return heroUI[id];
    }
    public bool Contains(int id)
    {
        return heroUI.ContainsKey(id);
    }
    public bool IsEmpty()
    {
        return heroUI.Count == 0;
    }
    public HeroUI Add(int id, HeroContent hero, HeroData data)
    {
        GameObject heroGo = Instantiate(HeroUIPrefab);
        // The slot comes from the count before this card is added: with 5 cards already present,
        // the sixth gets column 5 % 4 = 1 and row 5 / 4 = 1, which is position (advance.x,
        // -advance.y).
        heroGo.transform.localPosition = new Vector3((heroUI.Count % 4) * advance.x, (heroUI.Count / 4) * -advance.y, 0);
        heroGo.transform.SetParent(listParent.transform, false);
        // Ids must be unique, because Dictionary.Add throws on a key that is already present.
        heroUI.Add(id, heroGo.GetComponent<HeroUI>());
        heroUI[id].SetHero(hero, data);
        sortList.Add(heroUI[id]);

        // The height always covers at least minimumRows rows. With 9 cards, (8 / 4) + 1 = 3 rows,
        // so the height is initialAdvance.y + 3 * advance.y. With 13 cards it grows to 4 rows.
        Content.sizeDelta = new Vector2(Content.sizeDelta.x, initialAdvance.y + Mathf.Max(minimumRows, ((heroUI.Count - 1) / 4) + 1) * advance.y);

        return heroUI[id];
    }
    public void Clear()
    {
        foreach (HeroUI hero in heroUI.Values)
            Destroy(hero.gameObject);
        heroUI.Clear();
        sortList.Clear();
    }
    private int CompareAlphabetically(HeroUI h1, HeroUI h2)
    {
        // The int value of sortOrder scales the name comparison, so a negative value reverses the
        // order.
        return (h1.GetHeroName().CompareTo(h2.GetHeroName()) * (int)sortOrder);
    }
    private int CompareRarity(HeroUI h1, HeroUI h2)
    {
        // With a positive sortOrder value, a lower rarity compares as greater and sorts later, so
        // the highest rarity comes first.
        if (h1.rarity < h2.rarity)
            return (int)sortOrder;
        else if (h1.rarity > h2.rarity)
            return -1 * (int)sortOrder;

        // Ties fall back to name ascending, and sortOrder does not affect this part. The damage
        // and DPS comparisons below use the same pattern.
        return (h1.GetHeroName().CompareTo(h2.GetHeroName()));
    }
    private int CompareDamage(HeroUI h1, HeroUI h2)
    {
        if (h1.GetHeroDamage() < h2.GetHeroDamage())
            return (int)sortOrder;
        else if (h1.GetHeroDamage() > h2.GetHeroDamage())
            return -1 * (int)sortOrder;

        return (h1.GetHeroName().CompareTo(h2.GetHeroName()));
    }
    private int CompareDPS(HeroUI h1, HeroUI h2)
    {
        if (h1.GetHeroDPS() < h2.GetHeroDPS())
            return (int)sortOrder;
        else if (h1.GetHeroDPS() > h2.GetHeroDPS())
            return -1 * (int)sortOrder;

        return (h1.GetHeroName().CompareTo(h2.GetHeroName()));
    }
    private System.Comparison<HeroUI> GetComparison()
    {
        switch (sortState)
        {
            case SortState.Alphabetical:
                return CompareAlphabetically;
            case SortState.Rarity:
                return CompareRarity;
            case SortState.Damage:
                return CompareDamage;
            case SortState.DPS:
                return CompareDPS;
        }
        // A sortState with no matching case gives null, which List.Sort rejects with an
        // ArgumentNullException.
        return null;
    }
    public void Sort()
    {
        sortList.Sort(GetComparison());
        UpdateSortList();
    }
    private void UpdateSortList()
    {
        for (int i = 0; i < sortList.Count; ++i)
        {
            // The sibling index follows the sorted order, and positions use the same grid formula
            // as Add, so index i lands in column i % 4 and row i / 4.
            sortList[i].transform.SetSiblingIndex(i);
            sortList[i].transform.localPosition = new Vector3((i % 4) * advance.x, (i / 4) * -advance.y, 0);
        }
    }
}
