/*
 * Each time it is enabled, hides every listed spell object and then turns them on one after
 * another, delayBetweenSpell apart. With 4 spells and 0.2 s, the last one appears at 0.6 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MultiSpellAnim : MonoBehaviour
{
    [SerializeField]
    private float delayBetweenSpell = 0.2f;

    [SerializeField]
    private List<GameObject> spell = new List<GameObject>();

    private IEnumerator DoAnim()
    {
        for (int i = 0; i < spell.Count; i++)
        {
            spell[i].SetActive(true);
            yield return new WaitForSeconds(delayBetweenSpell);
        }
    }

    private void OnEnable()
    {
        for (int i = 0; i < spell.Count; i++)
        {
            spell[i].SetActive(false);
        }
        StartCoroutine(DoAnim());
    }
}
