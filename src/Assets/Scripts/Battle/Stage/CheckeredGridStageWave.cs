/*
 * Spawns, previews or counts only alternate cells of the parent grid, so the filled cells form a
 * checkerboard. All three methods walk the same loops with the same parity flips, so GetCount
 * matches what Spawn places and DrawGizmos draws.
 */
using UnityEngine;

public class CheckeredGridStageWave : SimpleGridStageWave
{
	/// <summary>
	/// Whether the first cell of the first column is filled; parity then flips after every cell.
	/// </summary>
	[SerializeField] private bool odd = true;

	public override int Spawn(ObjectPool pool, Vector3 offset)
	{
		int count = 0;
		bool odd = this.odd;
		float randY = Random.Range(-this.randY, this.randY);
		for (int x = 0; x < numColumns; x++)
		{
			float halfNumRows = -(float)(numRows - 1) / 2.0f;
			for (float baseY = (numRows - 1) / 2.0f, pivotY = halfNumRows; pivotY <= baseY; pivotY += 1.0f)
			{
				if (odd)
				{
					Instantiate(pool, new Vector3(x * columnGap, pivotY * rowGap) + Vector3.up * randY + offset);
					count++;
				}
				odd = !odd;
			}

			// An even row count leaves parity where the column began, so this extra flip makes the
			// next column start opposite. With 3 rows and odd true, column 0 fills rows 0 and 2
			// and column 1 fills row 1.
			if (numRows % 2 == 0)
				odd = !odd;
		}
		return count;
	}

	protected override int DrawGizmos()
	{
		int count = 0;
		bool odd = this.odd;
		for (int x = 0; x < numColumns; x++)
		{
			float halfNumRows = -(float)(numRows - 1) / 2.0f;
			for (float baseY = (numRows - 1) / 2.0f, pivotY = halfNumRows; pivotY <= baseY; pivotY += 1.0f)
			{
				if (odd)
				{
					DrawGizmo(new Vector3(x * columnGap, pivotY * rowGap));
					count++;
				}
				odd = !odd;
			}

			if (numRows % 2 == 0)
				odd = !odd;
		}
		return count;
	}

	public override int GetCount()
	{
		int count = 0;
		bool odd = this.odd;
		for (int x = 0; x < numColumns; x++)
		{
			float halfNumRows = -(float)(numRows - 1) / 2.0f;
			for (float baseY = (numRows - 1) / 2.0f, pivotY = halfNumRows; pivotY <= baseY; pivotY += 1.0f)
			{
				if (odd)
					count++;
				odd = !odd;
			}

			if (numRows % 2 == 0)
				odd = !odd;
		}
		return count;
	}
}
