using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using TMPro;

public class StageManager : MonoBehaviour
{
    private static StageManager stageManager;

    private int stageNo = 1;
    #region Stage Props
    [SerializeField] private TextMeshProUGUI stageText;
    [SerializeField] private EaseOutBackScale stageTextLerp;
    #endregion

    [SerializeField] private int bossStageStep = 5;
    [SerializeField] private float initialStartTime = 2f;
    [SerializeField] private float endTime = 2f;

    [SerializeField] protected float maximumIdleTime = 2f;

    [SerializeField] private StageProgressBar progBar;

    [SerializeField] private FastForwardButton ff;

    #region Stage Pool
    [SerializeField] private StagePool stagePool;
    [SerializeField] private StagePool bossStagePool;
    #endregion

    [SerializeField] private GameStateHandler     gameState;
    
    private Stage stage;
    private Stage bossStage;

    [SerializeField] private SpellHUDManager spell;

    [SerializeField] private StageBGM stageBGM;
    private bool autoContinue = false;

    void Awake()
    {
        stageManager = this;
    }
    public static int GetStageNo()
    {
        if (stageManager)
        {
            return stageManager.stageNo;
        }
        return 1;
    }
    public void SetAutoContinue(bool autoContinue)
    {
        this.autoContinue = autoContinue;
    }

    public void OnContinueStage()
    {
        stageTextLerp.OnLerp();
        OnBeginStage();
    }
    public void OnBeginStage(Stage overwriteStage = null)
    {
        if (stage != null)
        {
            Destroy(stage.gameObject);
        }
        if (bossStage != null)
        {
            Destroy(bossStage.gameObject);
        }

        stageNo = GameData.resource.data.stage;
        if (GameData.statistic.data.maxStage > stageNo)
        {
            stageText.text = "DAY " + stageNo.ToString() + " of " + GameData.statistic.data.maxStage.ToString();
            autoContinue = true;
        }
        else
        {
            stageText.text = "DAY " + stageNo.ToString();
            autoContinue = false;
        }

        stage = Instantiate((overwriteStage? overwriteStage.gameObject : stagePool.GetStage(stageNo)), transform).GetComponent<Stage>();

        if (IsBossStage(stageNo) == true)
        {
            bossStage = Instantiate(bossStagePool.GetStage(stageNo / bossStageStep), transform).GetComponent<Stage>();
            bossStage.SetOnStageEnd(OnStageEnd);
            stage.SetOnStageEnd(BeginBossStage);
        }
        else
        {
            stage.SetOnStageEnd(OnStageEnd);
        }

        StartCoroutine(BeginStage());
    }
    public void Load(Stage overwriteStage)
    {
        OnBeginStage(overwriteStage);
    }

    IEnumerator BeginStage()
    {
        spell.PutOnCooldown();

        stage.Initialize();
        stage.SetMaximumIdleTime(maximumIdleTime);
        stage.SetStageProgressBar(progBar);

        yield return new WaitForSeconds(initialStartTime);

        if (ff.IsShown() == true)
        {
            ff.OnCooldown();
        }
        else
        {
            ff.ShowButton();
        }

        stageBGM.PlayStageBGM();
        stage.Begin();
        progBar.Begin();
    }
    private void BeginBossStage()
    {
        stageBGM.FadeOut();
        StartCoroutine(BeginBoss());
    }
    IEnumerator BeginBoss()
    {
        bossStage.Initialize();

        if (ff.IsShown() == true)
        {
            ff.HideButton();
        }

        yield return new WaitForSeconds(initialStartTime);

        stageBGM.PlayBossStageBGM();
        progBar.OnFlash();
        bossStage.Begin();
    }

    public void FastForward()
    {
        stage.FastForward();
    }

    IEnumerator OnVictory()
    {
        if (autoContinue == true)
        {
            gameState.OnVictoryAutoContinue();
            OnContinueStage();
        }
        else
        {
            if (ff.IsShown() == true)
            {
                ff.HideButton();
            }
            stageBGM.FadeOut();
            yield return new WaitForSeconds(endTime);
            gameState.OnVictory();
        }
    }
    private void OnStageEnd()
    {
        GameData.statistic.data.idleStartTime = DateTime.Now;
        StartCoroutine(OnVictory());
    }

    public bool IsBossStage(int stageNo)
    {
        return stageNo % bossStageStep == 0;
    }

#if UNITY_EDITOR
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            gameState.OnVictory();
        }
        else if (Input.GetKeyDown(KeyCode.X))
        {
            gameState.OnDefeat();
        }
    }
#endif
}
