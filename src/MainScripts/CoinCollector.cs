/*
 * Drags a trigger body to the mouse while the left button is held, and collects any Coin-tagged
 * object it overlaps during that time.
 */
using UnityEngine;

public class CoinCollector : MonoBehaviour
{
	[SerializeField] private Camera mainCamera;
	[SerializeField] private Rigidbody2D rigid;

	private void FixedUpdate()
	{
		if (Input.GetMouseButton(0))
		{
			rigid.MovePosition(mainCamera.ScreenToWorldPoint(Input.mousePosition));
		}
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		GameObject go = other.gameObject;

		if (Input.GetMouseButton(0) && go.CompareTag("Coin"))
		{
			go.GetComponent<Coin>().Pickup();
		}
	}
}
