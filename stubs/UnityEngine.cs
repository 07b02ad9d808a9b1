// Stand-in for the Unity engine.
namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public static class Mathf
    {
        /// <summary>
        /// This throws when min exceeds max, unlike Unity's Clamp, which does not.
        /// </summary>
        public static float Clamp(float value, float min, float max)
        {
            return System.Math.Clamp(value, min, max);
        }
    }
}
