// stand-in for the unity engine: the keys that the host holds in each frame
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        LeftArrow,
        RightArrow,
        UpArrow,
        DownArrow,
        A,
        D,
        S,
        Space,
        X
    }

    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        // a key is down only in the first frame that it is held
        internal static void Hold(KeyCode[] keys)
        {
            pressed = new HashSet<KeyCode>(keys.Where(key => !held.Contains(key)));
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        public static bool GetKeyDown(string name)
        {
            return GetKeyDown(Enum.Parse<KeyCode>(name, true));
        }

        /// <summary>
        /// Any name but Jump reads the arrows and A/D as exactly -1, 0 or 1, whereas Unity smooths
        /// keyboard axes and rejects undefined names.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            if (axisName == "Jump")
            {
                return GetKey(KeyCode.Space) ? 1f : 0f;
            }
            float right = GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1f : 0f;
            float left = GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1f : 0f;
            return right - left;
        }
    }
}
