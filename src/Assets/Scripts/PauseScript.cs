/*
 * Stops game time while enabled and puts back the earlier time scale when disabled.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour
{
    float timeScale = 1;
    void OnEnable()
    {
        timeScale = Time.timeScale;
        Time.timeScale = 0;
    }

    void OnDisable()
    {
        Time.timeScale = timeScale;
    }
}
