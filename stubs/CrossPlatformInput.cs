// A replacement for the Standard Assets' CrossPlatformInputManager: axes that touch controls write and characters read.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, VirtualAxis> axes = new();

        // Throws for a name that is already registered.
        public static void RegisterVirtualAxis(VirtualAxis axis) => axes.Add(axis.name, axis);
        public static void UnRegisterVirtualAxis(string name) => axes.Remove(name);
        public static float GetAxis(string name) => axes.GetValueOrDefault(name)?.value ?? 0;

        public class VirtualAxis
        {
            public string name;
            internal float value;
            public VirtualAxis(string name) => this.name = name;
            public void Update(float value) => this.value = value;
        }
    }
}
