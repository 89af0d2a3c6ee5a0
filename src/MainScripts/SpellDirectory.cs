/*
 * Indexes spell assets by SPELL value, with the array sized by SPELL.Null. Both Get overloads read
 * the same slot, and GetAttributeList returns that spell's stat list.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "SpellDirectory", menuName = "Directory/SpellDirectory")]
public class SpellDirectory : ScriptableObject
{
    [SerializeField] private SpellContent[] node = new SpellContent[(int)SPELL.Null];

    public SpellContent Get(int id)
    {
        return node[id];
    }

    public SpellContent Get(SPELL id)
    {
        return node[(int)id];
    }

    public List<UpgradableAttribute> GetAttributeList(SPELL id)
    {
        return Get(id).statList;
    }
}
