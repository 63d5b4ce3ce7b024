// Stands in for UnityEngine.Input: one touch / left mouse button, driven by InputSim.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Input
    {
        public static int touchCount => InputSim.pressed || InputSim.up ? 1 : 0;
        public static bool anyKey => InputSim.pressed || InputSim.down;
    }
}
