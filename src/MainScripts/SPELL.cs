// The 15 spells, three tiers (id % 3 + 1) in each of five rows; every value from 15 up is "no spell".
public enum SPELL
{
    Orion = 0, Fireball = 1, Fireblast = 2,
    Zap = 3, IceShard = 4, Genesis = 5,
    Gale = 6, Tornado = 7, Deuteronomy = 8,
    Frost = 9, Bloodrazor = 10, Revelation = 11,
    Shockwave = 12, Blizzard = 13, Inferno = 14,
    Null = 15
}
