// Stand-in for Unity's UI and Advertisements modules: only what the scripts touch.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;

        /// <summary>Clamped to 0..1, as in Unity.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement { }
}
