// Stand-ins for UnityEngine.UI: Text, Image and GraphicRaycaster hold what a player would see.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;

        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0, 1); } }
    }

    public class GraphicRaycaster : Behaviour { }
}
