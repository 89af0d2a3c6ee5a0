using UnityEngine;

public class Scaler : MonoBehaviour
{
    [SerializeField] private float rate = 1.0f;

    // Update is called once per frame
    void Update()
    {
        // Grows by rate per second on every axis, with no limit.
        transform.localScale += Vector3.one * rate * Time.deltaTime;
    }
}
