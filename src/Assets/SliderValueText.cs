/*
 * Shows a slider's value as operator + formatted value + unit; for example, "x", "0.0" and "%"
 * with value 1.5 give "x1.5%".
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SliderValueText : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI text;
    [SerializeField]
    private string valueOperator;
    [SerializeField]
    private string valueFormat;
    [SerializeField]
    private string valueUnit;

    public void OnValueChanged(Slider slider)
    {
        text.text = valueOperator + slider.value.ToString(valueFormat) + valueUnit;
    }
}
