/*
 * A progress bar with one node per wave that fills over waveTime and moves to the next node when
 * that time runs out or when told to. SetParameters rebuilds the nodes, resets progress, plays a
 * staggered reveal and disables Update. Begin starts the first node and re-enables Update. GoNext
 * and SkipNext both fill the current node and start the next, hiding the fast-forward button when
 * the last node begins, and GoNext also restarts the wave timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StageProgressBar : MonoBehaviour
{
    [SerializeField] private float barTotalWidth = 384f;

    private List<StageProgressBarNode> node = new List<StageProgressBarNode>();
    [SerializeField] private GameObject barPrefab;

    [SerializeField] private float transitionAnimTime = 0.525f;
    [SerializeField] private float unveilDelay = 0.5f;

    private int index;

    private float waveTime;
    private float waveTimer;

    [SerializeField] private FastForwardButton ff;

    private GameObject GenerateBar()
    {
        return Instantiate(barPrefab, transform);
    }

    private void OnLerp(float animTimePerNode)
    {
        StopAllCoroutines();
        // Stopping first keeps an earlier reveal from carrying on over rebuilt nodes.
        StartCoroutine(LerpBarNodes(animTimePerNode));
    }
    private IEnumerator LerpBarNodes(float animTimePerNode)
    {
        yield return new WaitForSeconds(unveilDelay);

        for (int i = 0; i < node.Count; i++)
        {
            node[i].OnLerp();
            yield return new WaitForSeconds(animTimePerNode);
        }
    }

    public void SetParameters(int waveCount, float waveTime)
    {
        foreach (StageProgressBarNode child in node)
        {
            Destroy(child.gameObject);
        }
        node.Clear();

        // E.g. 384 wide with 4 waves gives each node a width of 96.
        float barWidth = barTotalWidth / waveCount;
        for (int i = 0; i < waveCount; i++)
        {
            node.Add(GenerateBar().transform.GetComponent<StageProgressBarNode>());
            node[i].SetWidth(i, barWidth);
        }

        index = 0;
        waveTimer = 0f;
        this.waveTime = waveTime;

        // The reveal time is split across the nodes, e.g. 0.525 s over 3 waves gives 0.175 s
        // between nodes after unveilDelay.
        OnLerp(transitionAnimTime / waveCount);
        
        // Update stays off until Begin, so no wave time builds up during setup.
        enabled = false;
    }
    public void OnFlash()
    {
        foreach (StageProgressBarNode child in node)
        {
            child.OnFlash();
        }
    }

    public void Begin()
    {
        node[index].OnBegin();
        enabled = true;
    }

    public void SkipNext()
    {
        if (index >= node.Count)
        {
            return;
        }
        node[index].SetFilled();
        index++;
        if (index < node.Count)
        {
            node[index].OnBegin();

            // When the node just started is the last one, there is no further wave to fast-forward
            // to.
            if (index + 1 >= node.Count && ff.IsShown() == true)
            {
                ff.HideButton();
            }
        }
    }

    public void GoNext()
    {
        if (index >= node.Count)
        {
            return;
        }
        node[index].SetFilled();
        index++;
        if (index < node.Count)
        {
            node[index].OnBegin();

            if (index + 1 >= node.Count && ff.IsShown() == true)
            {
                ff.HideButton();
            }
        }
        waveTimer = 0f;
    }

    void Update()
    {
        if (index < node.Count)
        {
            waveTimer += Time.deltaTime;
            if (waveTimer > waveTime)
            {
                GoNext();
            }
            else
            {
                // Fill is the elapsed fraction, e.g. 2.5 s of 10 gives 0.25.
                node[index].SetFill(waveTimer / waveTime);
            }
        }
    }
}
