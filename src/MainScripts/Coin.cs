/*
 * A dropped resource pickup that credits GoldManager with its value, shows floating text above
 * itself, then returns to its pool or is destroyed. If nobody collects it, it picks itself up
 * after lifetime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Coin : MonoBehaviour
{
	private PooledObject pool;

	[SerializeField] private int value = 1;
	[SerializeField] private float lifetime = 5;
	[SerializeField] private float textOffset = 0.5f;

	[SerializeField] private Resource resource;

	private void Start()
	{
		pool = GetComponent<PooledObject>();
	}

	private void OnEnable()
	{
		// This runs on every enable, so a pooled coin restarts its timer each time it is reused.
		StartCoroutine(DoLifetime());
	}

	private IEnumerator DoLifetime()
	{
		yield return new WaitForSeconds(lifetime);
		Pickup();
	}

	public void SetValue(int value)
	{
		this.value = value;
	}

	public void Pickup()
	{
		switch (resource)
		{
			case Resource.GOLD:
				WorldCanvas.AddGoldText(transform.position + Vector3.up * textOffset, value);
				break;

			case Resource.CRATE:
				WorldCanvas.AddCrateText(transform.position + Vector3.up * textOffset, value);
				break;
		}

		GoldManager.Pickup(resource, value);

		StopAllCoroutines();
		if (pool != null)
		{
			pool.Destroy();
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
