// Stands in for the Unity engine's UI components: only what the game's scripts and the example call.
using System;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        float fill = 1;
        public Color color;

        /// <summary>Kept within 0..1, as in the engine.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}
