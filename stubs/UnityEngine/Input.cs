// Stand-in for the Unity engine, not the engine: the keyboard, whose held keys play/ (and the
// tests) set.
namespace UnityEngine
{
    public enum KeyCode
    {
        Space, LeftShift, LeftArrow, RightArrow, UpArrow, DownArrow
    }

    public static class Input
    {
        /// <summary>
        /// The keys held now.
        /// </summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> lastFrame = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>
        /// True in the frame after the key is let go.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);

        public static float GetAxisRaw(string axisName) => axisName == "Horizontal"
            ? Axis(KeyCode.RightArrow, KeyCode.LeftArrow)
            : Axis(KeyCode.UpArrow, KeyCode.DownArrow);

        static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);

        internal static void NextFrame()
        {
            released.Clear();
            released.UnionWith(lastFrame.Except(held));
            lastFrame.Clear();
            lastFrame.UnionWith(held);
        }
    }
}
