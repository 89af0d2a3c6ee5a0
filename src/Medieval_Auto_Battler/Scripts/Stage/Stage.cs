/*
 * Abstract base for a stage run as a coroutine. It spawns waves on a timer until every wave is
 * out, then waits until no enemies remain before invoking its end listeners. Subclasses supply the
 * wave count and the spawning. SetMaximumIdleTime and SetStageProgressBar belong before Begin,
 * since the loop reads both. FastForward spawns the next wave at once and moves the bar ahead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public abstract class Stage : MonoBehaviour
{
    public static Vector3 spawnOrigin = new Vector2(10f, -0.425f);

    [SerializeField] protected float timeBetweenWaves = 10f;

    protected StageProgressBar progBar;

    protected float maximumIdleTime;

    private int currentWave;

    /// <summary>
    /// Starts at 0, so the first wave spawns on the coroutine's first step.
    /// </summary>
    private float timer;

    private UnityEvent onStageEnd = new UnityEvent();

    protected abstract int GetWaveCount();
    protected abstract void SpawnWave(int waveNo);
    public abstract int GetGold(int stageNo);
    public abstract int GetTotalHealth(int stageNo);

    public void SetOnStageEnd(UnityAction call)
    {
        onStageEnd.AddListener(call);
    }

    public void SetMaximumIdleTime(float maximumIdleTime)
    {
        this.maximumIdleTime = maximumIdleTime;
    }
    public void SetStageProgressBar(StageProgressBar stageProgressBar)
    {
        progBar = stageProgressBar;
        stageProgressBar.SetParameters(GetWaveCount(), timeBetweenWaves);
    }

    public virtual void Initialize() { }
    
    public void FastForward()
    {
        if (currentWave < GetWaveCount())
        {
            SpawnWave(currentWave);
            currentWave++;

            progBar.SkipNext();
        }
    }

    public void Begin()
    {
        StartCoroutine(DoStage());
    }
    protected void End()
    {
        StartCoroutine(EndStage());
    }

    IEnumerator DoStage()
    {
        while (currentWave < GetWaveCount())
        {
            timer -= Time.deltaTime;
            if (timer <= 0f)
            {
                    SpawnWave(currentWave);
                    currentWave++;
                    timer = timeBetweenWaves;
            }
            else if (EnemyBase.count == 0 && timer > maximumIdleTime)
            {
                // When the field is clear and more than maximumIdleTime remains, the loop waits
                // only maximumIdleTime, then forces the next spawn and advances the bar.
                yield return new WaitForSeconds(maximumIdleTime);
                timer = 0f;

                progBar.GoNext();
            }
            yield return null;
        }

        End();
    }
    IEnumerator EndStage()
    {
        while (EnemyBase.count > 0)
        {
            yield return null;
        }
        onStageEnd.Invoke();
    }
}
