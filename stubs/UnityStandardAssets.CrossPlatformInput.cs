// Stand-in for the Standard Assets' cross-platform input (namespace UnityStandardAssets.CrossPlatformInput):
// the host sets axes and presses buttons in place of the on-screen controls and the keyboard.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static Dictionary<string, int> pressedFor = new Dictionary<string, int>();

        public static float GetAxis(string name) { return axes.TryGetValue(name, out var value) ? value : 0; }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        // A button is down only in the frame after it was pressed.
        public static bool GetButtonDown(string name) { return pressedFor.TryGetValue(name, out var frame) && frame == Time.frameCount; }
        public static void SetButtonDown(string name) { pressedFor[name] = Time.frameCount + 1; }
    }
}
