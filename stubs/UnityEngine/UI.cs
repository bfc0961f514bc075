// Stand-in for Unity's UGUI widgets and TextMeshPro's text: they hold the values that src/ sets.
using System;

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        private float currentValue;

        public float maxValue { get; set; }

        public float value
        {
            get { return currentValue; }
            set { currentValue = Math.Clamp(value, 0, maxValue); }
        }
    }

    public class Button : Component
    {
        public bool interactable { get; set; } = true;
    }

    public class Image : Component
    {
        public float fillAmount { get; set; } = 1;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text { get; set; }
    }
}
