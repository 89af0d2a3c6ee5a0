/*
 * After the base setup, copies each indicator child's position and rotation onto the matching
 * child of the spawned spell animation, pairing them by child index.
 */
using UnityEngine;

public class DraggableMultiSpell : DraggableSpell
{
    protected override void PostGenerateSpellAnim(GameObject spellAnim)
    {
        base.PostGenerateSpellAnim(spellAnim);
        for (int i = 0; i < indicator.transform.childCount; ++i)
        {
            spellAnim.transform.GetChild(i).transform.position = indicator.transform.GetChild(i).transform.position;
            spellAnim.transform.GetChild(i).transform.rotation = indicator.transform.GetChild(i).transform.rotation;
        }
    }
}
