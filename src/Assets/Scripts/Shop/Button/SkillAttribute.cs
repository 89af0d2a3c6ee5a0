/*
 * Describes one upgradeable numeric stat whose value grows linearly with level, and renders it as
 * rich text with the yellow number placed before or after the label.
 */
using UnityEngine;
using TMPro;

[System.Serializable]
public class SkillAttribute {
    public float baseValue;
    public float valueIncrement;

    public string valueText;
    public string valueOperator = "+";
    public string valueUnit;
    public bool valueAfterText = false;
    public string valueFormat;

    /// <summary>
    /// With baseValue 10 and valueIncrement 2.5, level 4 gives 10 + 4 * 2.5 = 20.
    /// </summary>
    public float GetValue(int level) {
        return baseValue + (level * valueIncrement);
    }

    public string GetString(int level) {
        if(valueAfterText) {
            return valueText + " <color=yellow>" + valueOperator + GetValue(level).ToString(valueFormat) + valueUnit + "</color>";
        }
        else {
            return "<color=yellow>" + valueOperator + GetValue(level).ToString(valueFormat) + valueUnit + "</color> " + valueText;
        }
    }
}
