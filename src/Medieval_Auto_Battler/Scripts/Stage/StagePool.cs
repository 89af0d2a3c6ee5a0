/*
 * Maps a stage number to a stage prefab by scanning the nodes in list order. It picks the node
 * with that number or the one just before the first larger number.
 */
using System.Collections.Generic;
using UnityEngine;

public class StagePool : MonoBehaviour
{
    [SerializeField] private GameObject defaultStage;

    [SerializeField] private List<StagePoolNode> stagePool = new List<StagePoolNode>();
    [SerializeField] private int loopStage;

    public GameObject GetStage(int stageNo)
    {
        if (loopStage > 0)
        {
            // Wraps numbers into 1..loopStage, e.g. loopStage 10 maps stage 23 to 3.
            stageNo = (stageNo - 1) % loopStage + 1;
        }

        for (int i = 0; i < stagePool.Count; i++)
        {
            if (stagePool[i].stageNo == stageNo)
            {
                return stagePool[i].stage;
            }
            else if (stagePool[i].stageNo > stageNo && i > 0)
            {
                // E.g. nodes 1 and 5 with stage 3 give node 1. A first node above the target is
                // skipped by the i > 0 check, and the next larger node then returns it.
                return stagePool[i - 1].stage;
            }
        }
        if (stagePool.Count > 0)
        {
            // When no node matches or exceeds the target, the last node is used, and an empty list
            // falls back to defaultStage.
            return stagePool[stagePool.Count - 1].stage;
        }
        return defaultStage;
    }
}
