/*
 * Locks a button and fills an indicator image while a cooldown runs after ApplyCooldown, then
 * makes the button interactable again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CooldownIndicator : MonoBehaviour
{
    [SerializeField] private float cooldown = 1.0f;
    [SerializeField] private Button button;
    [SerializeField] private Image indicator;

    private float cooldownTimer;

    public void ApplyCooldown()
    {
        cooldownTimer = 0.0f;
    }

    private void Start()
    {
        // Starting at the full cooldown leaves the button usable at first.
        cooldownTimer = cooldown;
    }

    private void Update()
    {
        if (cooldownTimer < cooldown)
        {
            cooldownTimer += Time.deltaTime;
            if (cooldownTimer > cooldown)
            {
                cooldownTimer = cooldown;
            }
            // Example: with a 2 second cooldown, the fill is 0.5 one second after ApplyCooldown.
            indicator.fillAmount = cooldownTimer / cooldown;
            button.interactable = false;
        }
        else
        {
            button.interactable = true;
        }
    }
}
