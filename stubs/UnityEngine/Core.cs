// A plain stand-in for the Unity engine: attributes, rendering, camera, input, screen and settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class RequireComponent : Attribute
    {
        public readonly Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    public class LineRenderer : Component
    {
        private Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public Vector3 GetPosition(int index) => positions[index];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    // An orthographic camera at the origin.
    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.Active<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

        private float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        /// <summary>
        /// Unlike Unity, which projects through the camera's transform and settings, this ignores
        /// the camera's position and uses only orthographicSize, as if the camera sat at the
        /// origin.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            new Vector3((position.x - Screen.width / 2f) * UnitsPerPixel, (position.y - Screen.height / 2f) * UnitsPerPixel, position.z);

        public Vector3 WorldToScreenPoint(Vector3 position) =>
            new Vector3(position.x / UnitsPerPixel + Screen.width / 2f, position.y / UnitsPerPixel + Screen.height / 2f, position.z);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // The engine's part sets the input before each frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        private static bool mouseButton, mouseButtonDown;

        public static void SetMouseButton(bool pressed)
        {
            mouseButtonDown = pressed && !mouseButton;
            mouseButton = pressed;
        }

        /// <summary>
        /// Both ignore the button index, unlike Unity, which tracks each button separately;
        /// GetMouseButtonDown also stays true until the next SetMouseButton call, while Unity's
        /// holds for one frame only.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => mouseButtonDown;
        public static bool GetMouseButton(int button) => mouseButton;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        // The engine's loop ends after the frame in which Quit was called.
        public static bool isPlaying = true;

        /// <summary>
        /// Unity's Quit closes the player, and isPlaying is read-only there; here Quit only clears
        /// the flag that Program's loop checks.
        /// </summary>
        public static void Quit() => isPlaying = false;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
    }

    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen;
        // The monitor's modes.
        public static Resolution[] resolutions = new Resolution[0];

        /// <summary>
        /// Takes effect at once, whereas Unity applies a resolution change when the current frame
        /// ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    // Kept in a small file in the working folder, read anew on each call.
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";

        private static Dictionary<string, string> Load() => File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        private static void Save(string key, string value)
        {
            Dictionary<string, string> prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static string GetString(string key, string defaultValue = "") => Load().TryGetValue(key, out string value) ? value : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Load().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        public static void SetString(string key, string value) => Save(key, value);
        public static void SetInt(string key, int value) => Save(key, value.ToString());
    }
}
