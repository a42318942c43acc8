// Stand-in for TextMesh Pro: text components that keep their text, colour and size.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public float fontSize = 36;
    }

    public class TMP_InputField : Behaviour
    {
        public string text = "";
    }
}
