// Stands in for UnityEngine.Input: one touch / left mouse button, driven by InputSim.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Input
    {
        public static int touchCount => InputSim.pressed || InputSim.up ? 1 : 0;
        public static bool anyKey => InputSim.pressed || InputSim.down;
        public static Vector3 mousePosition => InputSim.position;
        public static bool GetMouseButton(int button) => button == 0 && anyKey;
        public static bool GetMouseButtonDown(int button) => button == 0 && InputSim.down;
        public static bool GetMouseButtonUp(int button) => button == 0 && InputSim.up;
    }
}
