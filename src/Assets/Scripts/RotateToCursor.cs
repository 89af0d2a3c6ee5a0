/*
 * Each frame, turns the object about z to face the mouse's world position. It skips frames while
 * the time scale is 0.
 */
using UnityEngine;

public class RotateToCursor : MonoBehaviour
{
    void Update()
    {
        if(Time.timeScale > 0)
        {
            Vector3 direction = (GetCursorPos() - transform.position).normalized;
            // Atan2 depends only on the ratio of y to x, so the z part kept before normalising
            // does not change the angle.
            float rotZ = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0, 0, rotZ);
        }
    }

    Vector3 GetCursorPos()
    {
        return Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
}
