using UnityEngine;

[System.Serializable]
public class StagePoolNode
{
    public int stageNo;        // first stage that uses this stage prefab
    public GameObject stage;
}
