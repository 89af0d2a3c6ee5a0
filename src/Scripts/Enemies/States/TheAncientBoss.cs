/*
 * Boss with no behaviour of its own beyond BossBase.
 */
using UnityEngine;

public class TheAncientBoss : BossBase
{
    
}
