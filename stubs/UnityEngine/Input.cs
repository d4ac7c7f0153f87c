// Stands in for Unity's Input: keys, the mouse and the accelerometer, fed by the start's typed commands.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps held keys and mouse buttons in sets. SetKey changes the held set at once. BeginFrame,
    /// run once per frame, compares held with the previous frame's snapshot to build the down and
    /// up sets that GetKeyDown and GetKeyUp read.
    /// </summary>
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), wasHeld = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressedThisFrame = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }

        /// <summary>The start presses or releases a key (mouse buttons are KeyCode.Mouse0..2); it counts from the next frame.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed) { held.Add(key); pressedThisFrame.Add(key); }
            else held.Remove(key);
        }

        internal static void BeginFrame()
        {
            down.Clear(); up.Clear();
            foreach (KeyCode k in held) if (!wasHeld.Contains(k)) down.Add(k);
            foreach (KeyCode k in pressedThisFrame) down.Add(k);
            foreach (KeyCode k in wasHeld) if (!held.Contains(k)) up.Add(k);
            pressedThisFrame.Clear();
            wasHeld.Clear();
            wasHeld.UnionWith(held);
        }

        internal static void Clear()
        {
            held.Clear(); wasHeld.Clear(); down.Clear(); up.Clear(); pressedThisFrame.Clear();
            mousePosition = Vector3.zero; acceleration = Vector3.zero;
        }
    }
}
