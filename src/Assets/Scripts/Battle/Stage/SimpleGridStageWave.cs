/*
 * Lays out a full rectangle of numColumns by numRows cells centred vertically on y = 0. It is the
 * base that CheckeredGridStageWave filters. Spawn places pooled enemies, DrawGizmos previews the
 * layout in the editor and GetCount returns its size.
 */
using UnityEngine;

public class SimpleGridStageWave : StageWave
{
	[SerializeField] protected float columnGap = 1.25f;
	[SerializeField] protected float rowGap = 1.25f;

	[SerializeField] protected int numColumns;
	[SerializeField] protected int numRows;

	public override int Spawn(ObjectPool pool, Vector3 offset)
	{
		int count = 0;		
		// One random vertical shift within plus or minus randY applies to the whole wave.
		float randY = Random.Range(-this.randY, this.randY);
		for (int x = 0; x < numColumns; x++)
		{
			// With 3 rows pivotY takes -1, 0 and 1, centring the grid on y = 0.
			float halfNumRows = -(float)(numRows - 1) / 2.0f;
			for (float baseY = (numRows - 1) / 2.0f, pivotY = halfNumRows; pivotY <= baseY; pivotY += 1.0f)
            {
				Instantiate(pool, new Vector3(x * columnGap, pivotY * rowGap) + Vector3.up * randY + offset); 
				count++;
			}
		}
		return count;
	}

	public override float GetWidth()
	{
		return numColumns * columnGap;
	}

	protected override int DrawGizmos()
	{
		int count = 0;
		for (int x = 0; x < numColumns; x++)
		{
			float halfNumRows = -(float)(numRows - 1) / 2.0f;
			for (float baseY = (numRows - 1) / 2.0f, pivotY = halfNumRows; pivotY <= baseY; pivotY += 1.0f)
			{
				DrawGizmo(new Vector3(x * columnGap, pivotY * rowGap));  
				count++;
            }
        }
		return count;
	}

	public override int GetCount()
	{
		// Equals the number of cells the loops visit for non-negative sizes: 3 rows by 4 columns
		// gives 12.
		return numRows * numColumns;
	}
}
