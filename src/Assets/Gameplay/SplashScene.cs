/*
 * Waits splashTime seconds of unscaled real time each time the object is enabled, then loads the
 * menu scene, even while timeScale is zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScene : MonoBehaviour
{
    [SerializeField]
    private string menuScene;
    [SerializeField]
    private float splashTime = 3.0f;

    private void OnEnable()
    {
        // Clears any earlier wait so a re-enable restarts the full delay.
        StopAllCoroutines();
        StartCoroutine(DoSplash());
    }

    IEnumerator DoSplash()
    {
        yield return new WaitForSecondsRealtime(splashTime);
        SceneManager.LoadScene(menuScene);
    }
}
