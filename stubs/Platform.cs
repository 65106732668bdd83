// Stand-in for the 2D game engine's platform services that src/ uses: PlayerPrefs (in memory, or
// in a file the host names), Application and the input the host sets for the next frame.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, int> values;

        /// <summary>Read from the file at first use.</summary>
        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (file != null && File.Exists(file))
                    {
                        foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2))
                        {
                            values[pair[0].Trim()] = int.Parse(pair[1]);
                        }
                    }
                }
                return values;
            }
        }

        internal static void Open(string path)
        {
            file = path;
            values = null;
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, OSXPlayer }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static void Quit()
        {
            StandIn.SendToAll("OnApplicationQuit");
            PlayerPrefs.Save();
            StandIn.Ended = true;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    /// <summary>The host sets a tap or a drag of the first touch for the next frame.</summary>
    public static class Input
    {
        internal static bool tap;
        internal static float? dragX;

        public static bool GetMouseButtonDown(int button) => button == 0 && tap;

        public static int touchCount => dragX.HasValue ? 1 : 0;

        public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dragX ?? 0, 0) };

        public static float GetAxis(string axisName) => axisName == "Mouse X" ? dragX ?? 0 : 0;
    }
}
