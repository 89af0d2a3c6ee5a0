using UnityEngine;

public class RotateBobber : MonoBehaviour
{
    [SerializeField] private float speed = 1.0f;
    [SerializeField] private float rotation;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.localRotation = Quaternion.Euler(transform.localRotation.x, transform.localRotation.y, Mathf.Sin((Time.realtimeSinceStartup) * speed) * rotation);
    }
}
