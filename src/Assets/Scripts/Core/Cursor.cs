/*
 * Tracks the mouse in world space each frame and exposes it through a static property.
 */
using UnityEngine;

public class Cursor : MonoBehaviour
{
    private static Cursor instance;

    public static Vector3 position => instance._position;

    private Vector3 _position;

    private void Awake()
    {
        instance = this;
    }

    private void Update()
    {
        // Going through Vector2 drops the camera depth, so the stored z is zero.
        Vector2 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        _position = p;
    }
}
