/*
 * Moves this object to the Cursor position every frame, keeping its starting z and optionally
 * zeroing x or y.
 */
using UnityEngine;

public class FollowCursor : MonoBehaviour {
	[SerializeField]
	private bool lockX, lockY;

	private Vector3 lockXVec = new Vector3(0, 1, 1);
	private Vector3 lockYVec = new Vector3(1, 0, 1);
	private float z;
	void Start() {
        z = transform.position.z;
		Track();
	}
    void Update() {
        Track();
    }
    private void Track() {
        transform.position = Cursor.position;
        // The result's z is the cursor's z plus the starting z.
        transform.position += Vector3.forward * z;

        // The lock vectors scale by zero, so lockX zeroes x and lockY zeroes y.
        if (lockX) {
            transform.position = Vector3.Scale(transform.position, lockXVec);
        }
        if (lockY) {
            transform.position = Vector3.Scale(transform.position, lockYVec);
        }
    }
}
