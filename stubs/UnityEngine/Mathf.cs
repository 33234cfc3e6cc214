// Stand-in for the Unity engine: float maths.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        /// <summary>
        /// Halves round to the even number, as Unity's does.
        /// </summary>
        public static float Round(float f)
        {
            return (float) Math.Round(f);
        }
    }
}
