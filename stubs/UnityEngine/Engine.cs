// Stand-in for Unity's engine services (time, screen, input, files, assets, log) and inspector
// attributes: only what the game's scripts call. The host sets them through EngineHost.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get; internal set; }
        public static float maximumDeltaTime = 0.3333333f;
        public static float timeScale = 1f;
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 640;
        public static int height { get; internal set; } = 960;
    }

    public static class Input
    {
        internal static bool s_Held;
        internal static bool s_Down;
        internal static bool s_Up;

        public static bool multiTouchEnabled;
        public static Vector3 mousePosition { get; internal set; }

        // Down and Up hold for the one frame after the finger touches or leaves the screen.
        public static bool GetMouseButtonDown(int _button)
        {
            return _button == 0 && s_Down;
        }

        public static bool GetMouseButtonUp(int _button)
        {
            return _button == 0 && s_Up;
        }

        public static bool GetMouseButton(int _button)
        {
            return _button == 0 && s_Held;
        }
    }

    public static class Application
    {
        internal static string s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "Assembly-CSharp-data");

        public static int targetFrameRate = -1;

        // The folder exists whenever it is asked for, as on a device.
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(s_PersistentDataPath);
                return s_PersistentDataPath;
            }
        }

        // There is no browser: the address is printed.
        public static void OpenURL(string _url)
        {
            Console.WriteLine("open url: " + _url);
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    // Nothing in the game writes to PlayerPrefs, so every key reads as never set.
    public static class PlayerPrefs
    {
        public static int GetInt(string _key, int _defaultValue)
        {
            return _defaultValue;
        }

        public static string GetString(string _key, string _defaultValue)
        {
            return _defaultValue;
        }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();

        public static Object Load(string _path)
        {
            Object asset;
            return s_Assets.TryGetValue(_path, out asset) ? asset : null;
        }

        public static T Load<T>(string _path) where T : Object
        {
            return Load(_path) as T;
        }

        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class Debug
    {
        public static void Log(object _message)
        {
            Console.WriteLine("log: " + _message);
        }
    }

    public static class LayerMask
    {
        // Unity's built-in layers; the host adds the project's own from 8 on.
        internal static List<string> s_Layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public static int NameToLayer(string _layerName)
        {
            return s_Layers.IndexOf(_layerName);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string _header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float _height)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
    }
}
