using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneTransition : MonoBehaviour
{
    [SerializeField] private PositionLerpList transition;

    [SerializeField] private Image loadingProgress;
    [SerializeField] private Canvas canvas;

    [SerializeField] private string menuScene;
    [SerializeField] private string shopScene;
    [SerializeField] private string campaignScene;

    [SerializeField] private bool receiveTransition = true;
    [SerializeField] private float delay = 0.15f;

    public bool IsInTransit()
    {
        return canvas.enabled;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (receiveTransition)
        {
            StartCoroutine(DelayedTransition());
        }
    }

#if UNITY_EDITOR
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            canvas.enabled = true;
            transition.SetDirection(false);
            transition.OnLerp(CloseCanvas);
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            canvas.enabled = true;
            transition.SetDirection(true);
            transition.OnLerp(CloseCanvas);
        }
    }
#endif

    IEnumerator DelayedTransition()
    {
        canvas.enabled = true;

        yield return new WaitForSeconds(delay);

        transition.SetDirection(false);
        transition.OnLerp(CloseCanvas);
    }

    public void CloseCanvas()
    {
        canvas.enabled = false;
    }

    void LoadMenuScene()
    {
        StartCoroutine(LoadScene(menuScene));
    }

    public void LoadMenu()
    {
        LoadScene(LoadMenuScene);
    }

    void LoadShopScene()
    {
        StartCoroutine(LoadScene(shopScene));
    }

    public void LoadShop()
    {
        LoadScene(LoadShopScene);
    }

    void LoadCampaignScene()
    {
        StartCoroutine(LoadScene(campaignScene));
    }

    public void LoadCampaignMode()
    {
        LoadScene(LoadCampaignScene);
    }

    void LoadScene(UnityEngine.Events.UnityAction onEnd)
    {
        canvas.enabled = true;
        loadingProgress.fillAmount = 0f;
        transition.SetDirection(true);
        transition.OnLerp(onEnd);
    }

    IEnumerator LoadScene(string sceneName)
    {
        var loadScene = SceneManager.LoadSceneAsync(sceneName);

        while (!loadScene.isDone)
        {
            loadingProgress.fillAmount = loadScene.progress;
            yield return null;
        }
    }
}
