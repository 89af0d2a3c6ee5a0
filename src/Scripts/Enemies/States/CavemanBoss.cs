/*
 * Boss with no behaviour beyond BossBase. Its states are the EnemyState components on the same
 * object.
 */
using UnityEngine;

public class CavemanBoss : BossBase
{
    
}
