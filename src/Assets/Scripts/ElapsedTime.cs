/*
 * Accumulates frame time from Start onward and formats it as minutes and zero-padded seconds.
 * ResetElapsedTime can restart the count at any point.
 */
using UnityEngine;

public class ElapsedTime : MonoBehaviour
{
    private float elapsedTime;

    public void ResetElapsedTime()
    {
        elapsedTime = 0;
    }

    private void Start()
    {
        ResetElapsedTime();
    }

    private void Update()
    {
        elapsedTime += Time.deltaTime;
    }

    public float GetElapsedTime()
    {
        return elapsedTime;
    }

    int GetMinutes()
    {
        return (int)(elapsedTime / 60);
    }

    int GetSeconds()
    {
        return ((int)(elapsedTime)) % 60;
    }

    public string GetFormattedElapsedTime()
    {
        int seconds = GetSeconds();

        // Seconds below 10 get a leading zero. For example, 65.4 s gives 1:05, while 75 s gives
        // 1:15.
        if ((seconds) / 10 > 0)
        {
            return GetMinutes().ToString() + ":" + (seconds).ToString();
        }
        else
        {
            return GetMinutes().ToString() + ":0" + (seconds).ToString();
        }
    }
}
