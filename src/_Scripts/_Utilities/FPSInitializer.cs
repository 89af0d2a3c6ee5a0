/*
 * Once per run, the first instance to wake initializes ads, targets 60 frames per second and caps
 * one frame's delta time at 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class FPSInitializer : MonoBehaviour {
    private static bool initialized = false;
    private void Awake() {
        if (!initialized) {
            Advertisement.Initialize("YOUR_GAME_ID");

            Application.targetFrameRate = 60;
            Time.maximumDeltaTime = 0.1f;

            initialized = true;
        }
    }
}
