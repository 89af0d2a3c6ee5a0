/*
 * Lays out a wave whose columns grow by one cell each, from one up to maxNumRows. Only the
 * chevronThickness cells nearest each edge of a column are kept, so the shape is hollow. Spawn,
 * DrawGizmos and GetCount share the same loops and filter, so their counts agree.
 */
using UnityEngine;

public class ChevronStageWave : StageWave
{
	[SerializeField] private float columnGap = 1.25f;
	[SerializeField] private float rowGap = 1.25f;

	[SerializeField] private int numColumns;
	[SerializeField] private int chevronThickness = 1;
	[SerializeField] private int maxNumRows;

	public override int Spawn(ObjectPool pool, Vector3 offset)
	{
		int count = 0;
		// The first column always has one cell, whatever maxNumRows holds.
		int rows = 1;
		float randY = Random.Range(-this.randY, this.randY);
		for (int x = 0; x < numColumns; x++)
		{
			float halfNumRows = -(float)(rows - 1) / 2.0f;
			// Rows are centred on y = 0: with 4 rows pivotY runs -1.5, -0.5, 0.5, 1.5.
			for (float baseY = (rows - 1) / 2.0f, pivotY = halfNumRows; pivotY <= baseY; pivotY += 1.0f)
			{
				// A cell is dropped only when it lies more than thickness-1 steps from both edges.
				// With 5 rows and thickness 1 only -2 and 2 remain; with thickness 2 only the
				// centre 0 is dropped. Columns of one or two rows keep every cell.
				if (!((pivotY > halfNumRows + (chevronThickness - 1)) && (pivotY < baseY - (chevronThickness - 1))))
				{
					// One random vertical shift, drawn once per call, moves the whole wave
					// together.
					Instantiate(pool, new Vector3(x * columnGap, pivotY * rowGap) + Vector3.up * randY + offset);
					count++;
				}
			}

			// Growth stops at maxNumRows, so later columns keep that height.
			rows = (rows + 1 > maxNumRows) ? maxNumRows : rows + 1;
		}
		return count;
	}

	/// <summary>
	/// Width is columns times gap; StageGenerator uses it to place the next layout beside this one.
	/// </summary>
	public override float GetWidth()
	{
		return numColumns * columnGap;
	}

	protected override int DrawGizmos()
	{
		int count = 0;
		int rows = 1;
		for (int x = 0; x < numColumns; x++)
		{
			float halfNumRows = -(float)(rows - 1) / 2.0f;
			for (float baseY = (rows - 1) / 2.0f, pivotY = halfNumRows; pivotY <= baseY; pivotY += 1.0f)
			{
				if (!((pivotY > halfNumRows + (chevronThickness - 1)) && (pivotY < baseY - (chevronThickness - 1))))
				{
					DrawGizmo(new Vector3(x * columnGap, pivotY * rowGap));
					count++;
				}
			}

			rows = (rows + 1 > maxNumRows) ? maxNumRows : rows + 1;
		}
		return count;
	}

	public override int GetCount()
	{
		int count = 0;
		int rows = 1;
		for (int x = 0; x < numColumns; x++)
		{
			float halfNumRows = -(float)(rows - 1) / 2.0f;
			for (float baseY = (rows - 1) / 2.0f, pivotY = halfNumRows; pivotY <= baseY; pivotY += 1.0f)
			{
				if (!((pivotY > halfNumRows + (chevronThickness - 1)) && (pivotY < baseY - (chevronThickness - 1))))
				{
					count++;
				}
			}

			rows = (rows + 1 > maxNumRows) ? maxNumRows : rows + 1;
		}
		return count;
	}
}
