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
        // Real time ignores timeScale. The z angle swings between -rotation and +rotation degrees.
        transform.localRotation = Quaternion.Euler(transform.localEulerAngles.x, transform.localEulerAngles.y, Mathf.Sin((Time.realtimeSinceStartup) * speed) * rotation);
    }
}
