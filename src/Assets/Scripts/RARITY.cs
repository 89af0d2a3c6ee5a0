/// <summary>
/// The five rarity grades, Common through God, numbered 0 to 4.
/// </summary>
public enum RARITY
{
    Common, Rare, Epic, Legendary, God
}
