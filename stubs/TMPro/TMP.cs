// Stand-in for TextMesh Pro: text components as plain state holders.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>
    /// This is empty here, while TextMesh Pro's gradient holds four corner colors.
    /// </summary>
    public class TMP_ColorGradient : ScriptableObject { }

    public class TMP_Text : Graphic
    {
        public string text { get; set; } = "";
        public TMP_ColorGradient colorGradientPreset { get; set; }
    }

    public class TextMeshProUGUI : TMP_Text { }
}
