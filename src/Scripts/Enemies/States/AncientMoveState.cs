/*
 * While this ranged movement state is active, it summons an enemy every summonRate seconds. The
 * enemy is picked at random from summonedEnemy, spawned into summonWave, and its battle cry is
 * played. Leaving the state stops the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AncientMoveState : EnemyRangedMovementState
{
    [SerializeField] float summonRate = 1.5f;
    [SerializeField] EnemyPool.ID[] summonedEnemy;
    [SerializeField] StageWave summonWave;

    IEnumerator SummonLoop()
    {
        while (true)
        {
            yield return new WaitForSeconds(summonRate);
            // With int arguments Random.Range excludes the upper bound, so the index runs from 0
            // to Length - 1.
            EnemyPool.ID id = summonedEnemy[Random.Range(0, summonedEnemy.Length)];
            EnemyPool.Instantiate(summonWave, id);
            EnemyPool.PlayBattlecry(id);
        }
    }

    public override void OnStateEnter()
    {
        base.OnStateEnter();
        anim.SetBool("Move", true);
        StartCoroutine(SummonLoop());
    }

    public override void OnStateExit()
    {
        base.OnStateExit();
        anim.SetBool("Move", false);
        StopAllCoroutines();
    }
}
