// Stand-in for UnityStandardAssets.CrossPlatformInput: hands on to the engine stand-in's Input.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);
        public static bool GetButton(string name) => Input.GetButton(name);
        public static bool GetButtonDown(string name) => Input.GetButtonDown(name);
        public static bool GetButtonUp(string name) => Input.GetButtonUp(name);
    }
}
