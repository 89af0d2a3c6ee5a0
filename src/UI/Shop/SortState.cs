// Shared by the weapon and hero tabs; each value indexes their sort buttons.
public enum SortState
{
    Alphabetical, Recency, Rarity, Damage, DPS
}
