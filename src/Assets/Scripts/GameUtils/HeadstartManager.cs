/*
 * Grants progress for skipped stages chosen on a slider and estimates the gold each stage would
 * have paid. OnHeadstart jumps to the chosen stage and pays every stage before it. SkipStage
 * advances from the current stage by the slider count, saves and loads the shop. Every fifth stage
 * also adds one crate.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadstartManager : MonoBehaviour
{
    [SerializeField]
    Slider stageSlider;

    [SerializeField]
    ResourceDirectory formula;
    [SerializeField]
    StagePool stagePool;
    [SerializeField]
    StagePool bossStagePool;
    [SerializeField]
    SceneTransition sceneTransition;
    
    // Called by a button's OnClick event.
    public void OnHeadstart()
    {
        if(stageSlider.value > 1)
        {
            // Both the current and the highest stage are set. For example, a slider value of 12
            // pays stages 1 to 11 and adds crates for stages 5 and 10.
            GameData.resource.data.stage = GameData.statistic.data.maxStage = (int)stageSlider.value;

            for (int i = 1; i < stageSlider.value; ++i)
            {
                Shop.AddGold(GetStageGold(i));
                if (i % 5 == 0)
                    Shop.AddCrate(1);
            }
        }
    }

    // Gets approx. gold received from completing a stage.
    public int GetStageGold(int stageNo)
    {
        return formula.GetStageGold(stageNo) + stagePool.GetStage(stageNo).GetComponent<Stage>().GetGold(stageNo);
    }

    // Called by a button's OnClick event.
    public void SkipStage()
    {
        for (int i = 0; i < stageSlider.value; ++i)
        {
            Shop.AddGold(GetStageGold(GameData.resource.data.stage));

            if (GameData.resource.data.stage % 5 == 0)
                Shop.AddCrate(1);

            if (++GameData.resource.data.stage > GameData.statistic.data.maxStage)
                GameData.statistic.data.maxStage = GameData.resource.data.stage;
        }

        GameData.statistic.Save();
        GameData.resource.Save();
        sceneTransition.LoadShop();
    }
}
