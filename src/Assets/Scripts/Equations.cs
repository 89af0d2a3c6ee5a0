/*
 * Curves tuned in the Inspector that map an integer x to a float y.
 */
using UnityEngine;

[System.Serializable]
public struct SimpleEquation
{
	public float constant;
	public float linear;
	public float exponential;

	public float GetY(int x)
	{
		// Linear scales x before the power is taken: constant 1, linear 2, exponential 2 and x 3
		// give 1 + 6² = 37.
		return constant + Mathf.Pow(linear * x, exponential);
	}
}

[System.Serializable]
public struct DivisorExponentEquation
{
	[SerializeField]
	float constant;
	[SerializeField]
	float divisor;
	[SerializeField]
	float exponent;

	public float GetY(int x)
	{
		return constant + Mathf.Pow(x / divisor, exponent);
	}
}
