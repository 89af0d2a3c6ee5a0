using UnityEngine;

public class OnEnableRandomRotation : MonoBehaviour
{
    private void OnEnable()
    {
        transform.localRotation = Quaternion.Euler(transform.localRotation.x, transform.localRotation.y, Random.Range(0f, 360f));
    }
}
