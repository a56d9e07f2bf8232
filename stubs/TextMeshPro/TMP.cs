// Stand-in for TextMeshPro: UI and world texts with their text and colour.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : MaskableGraphic
    {
        public string text = "";
        public float fontSize = 36;
        public float alpha { get => color.a; set => color.a = value; }
        public void SetText(string value) => text = value;
    }
    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}
