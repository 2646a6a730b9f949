// A stand-in for the engine, not the engine: time, input, device, randomness, the application
// and the scripts' resources, with the calls a host makes to press keys and tilt the device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        /// <summary>
        /// The device's tilt, which the host sets.
        /// </summary>
        public static Vector3 acceleration { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return pressed.Contains(key) || held.Contains(key);
        }

        /// <summary>
        /// The "Horizontal" axis: -1 while LeftArrow or A is down, +1 while RightArrow or D is.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float value = 0;
            if (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A))
                value -= 1;
            if (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D))
                value += 1;
            return value;
        }

        /// <summary>
        /// The host presses a key for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// The host holds a key down, or lets it go.
        /// </summary>
        public static void HoldKey(KeyCode key, bool down)
        {
            if (down)
                held.Add(key);
            else
                held.Remove(key);
        }

        internal static void EndFrame()
        {
            pressed.Clear();
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Desktop unless the host sets it.
        /// </summary>
        public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Loads a material shipped with the scripts under Resources/, as its name and colour.
        /// </summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".mat");
            if (!File.Exists(file))
                return null;
            string text = File.ReadAllText(file);
            Match color = Regex.Match(text, @"_Color: \{r: ([\d.]+), g: ([\d.]+), b: ([\d.]+), a: ([\d.]+)\}");
            float Channel(int index) => float.Parse(color.Groups[index].Value, CultureInfo.InvariantCulture);
            return new Material
            {
                name = Regex.Match(text, @"m_Name: (\S+)").Groups[1].Value,
                color = new Color(Channel(1), Channel(2), Channel(3), Channel(4))
            };
        }
    }
}
