/*
 * Base for wave layouts: subclasses supply positions, width and count. This class turns each
 * position into a pooled spawn relative to Stage.spawnOrigin and draws editor previews while the
 * object is selected.
 */
using UnityEngine;

public abstract class StageWave : MonoBehaviour
{
	[SerializeField] protected float randY;

	public abstract int Spawn(ObjectPool pool, Vector3 offset);
	public abstract float GetWidth();
	protected abstract int DrawGizmos();
	public abstract int GetCount();

	protected void Instantiate(ObjectPool pool, Vector3 position)
	{
		// Every spawn is offset by the shared stage spawn origin, so layouts are authored relative
		// to it.
		pool.Instantiate(position + Stage.spawnOrigin, Quaternion.identity);
	}

	public int Spawn(ObjectPool pool)
	{
		return Spawn(pool, Vector3.zero);
	}

	protected void DrawGizmo(Vector3 position)
    {
		// With no vertical randomness one sphere marks the cell. Otherwise a line joins spheres at
		// the highest and lowest positions the random shift can reach.
		if (randY == 0.0f)
			Gizmos.DrawSphere(transform.position + position, 0.5f);
		else
		{
			Gizmos.DrawLine(transform.position + position + Vector3.up * randY + Vector3.back, transform.position + position + Vector3.down * randY + Vector3.back);
			Gizmos.DrawSphere(transform.position + position + Vector3.up * randY, 0.5f);
			Gizmos.DrawSphere(transform.position + position + Vector3.down * randY, 0.5f);
		}
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
	}

	/// <summary>
	/// Cells are drawn only while the object is selected, in red.
	/// </summary>
	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.red;
		DrawGizmos();
	}
}
