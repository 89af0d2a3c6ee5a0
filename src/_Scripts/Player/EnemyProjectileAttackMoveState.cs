/*
 * Ranged enemy attack state: enabling it starts hitTimer at windupTime, and each attack spawns
 * projectileID from EnemyPool at the shooter's position and copies this state's damage onto its
 * EnemyProjectile.
 */
using UnityEngine;

public class EnemyProjectileAttackMoveState : EnemyAttackMoveState {
	[SerializeField]
	private float windupTime;
	[SerializeField]
	private Transform shooter;
	[SerializeField]
	private EnemyPool.ID projectileID;

	public override void OnEnemyEnable() {
		base.OnEnemyEnable();

		hitTimer = windupTime;
	}
	public override void OnEnemyAttack() {
		EnemyPool.Instantiate(projectileID, shooter.position).GetComponent<EnemyProjectile>().damage = damage;
	}
}
