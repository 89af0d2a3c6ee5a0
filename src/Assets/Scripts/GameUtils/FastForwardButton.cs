/*
 * Shows or hides a fast-forward button with a lerp. After each use or reveal it runs a cooldown
 * that drains a fill image and keeps the button disabled. The interactable field records whether
 * the button should be usable, so a cooldown that ends after HideButton leaves the button
 * disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FastForwardButton : MonoBehaviour
{
    [SerializeField]
    bool debug = true;
    [SerializeField]
    StageManager stage;
    [SerializeField]
    Image cooldownFill;
    [SerializeField]
    Button button;
    [SerializeField]
    float cooldown = 5;
    [SerializeField]
    LerpComponent lerp;

    bool interactable;

    public bool IsShown()
    {
        return interactable;
    }

    public void ShowButton()
    {
        // Outside debug mode, the button appears only while the current stage is below the highest
        // stage reached.
        if (!debug && GameData.resource.data.stage >= GameData.statistic.data.maxStage)
            return;
        cooldownFill.fillAmount = 1;
        button.interactable = interactable = true;
        // OnCooldown is passed as the lerp's callback.
        lerp.OnLerp(OnCooldown, 1);
    }

    public void HideButton()
    {
        button.interactable = interactable = false;
        lerp.OnLerp(null, -1);
    }

    public void OnCooldown()
    {
        StartCoroutine(StartCooldown());
    }

    IEnumerator StartCooldown()
    {
        button.interactable = false;
        cooldownFill.fillAmount = 1;
        float timer = 0;
        while (timer < cooldown)
        {
            timer += Time.deltaTime;
            cooldownFill.fillAmount = 1.0f - (timer / cooldown);
            yield return null;
        }
        button.interactable = interactable;
        cooldownFill.fillAmount = 0;
    }

    public void FastForward()
    {
        stage.FastForward();
        OnCooldown();
    }
}
