// Stand-in for the Unity engine's input, screen, time and immediate-mode GUI. What Input and
// Screen report is what a test or a hand run set on Host; GUI controls answer a click given
// through Host.Click on the next OnGUI pass, and Host keeps what was drawn.
using System.Globalization;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static bool GetKey(string name) => Host.Keys.Contains(name);
        public static bool GetButton(string buttonName) => Host.Keys.Contains(buttonName);
        public static float GetAxis(string axisName) => Host.Axes.TryGetValue(axisName, out var v) ? v : 0;
        public static Vector3 mousePosition => Host.MousePosition;
        public static int touchCount => Host.Touches.Count;
        public static Touch GetTouch(int index) => Host.Touches[index];
        public static Vector3 acceleration => Host.Acceleration;
        public static bool isGyroAvailable => Host.GyroAvailable;
    }

    public static class Screen
    {
        public static int width => Host.ScreenWidth;
        public static int height => Host.ScreenHeight;
        public static bool showCursor { get => Host.ShowCursor; set => Host.ShowCursor = value; }
        public static bool fullScreen { get => Host.FullScreen; set => Host.FullScreen = value; }

        /// <summary>As in the engine, the switch happens when the current frame is finished.</summary>
        public static void SetResolution(int width, int height, bool fullscreen) =>
            Host.resolution = (width, height, fullscreen);
    }

    public static class Time
    {
        public static float deltaTime => Host.FrameTime;
        public static float smoothDeltaTime => Host.FrameTime;
        public static float time => (float)Host.Now;
    }

    public class GUIStyle { }

    public static class GUI
    {
        internal static Vector2? click;

        static bool Control(string kind, Rect position, string label)
        {
            Host.Drawn.Add(kind + " " + position + " " + label);
            return click.HasValue && position.Contains(click.Value);
        }

        static string Name(Texture image) => image == null ? "(no texture)" : "[" + image.name + "]";

        public static bool Button(Rect position, string text) => Control("Button", position, text);
        public static bool Button(Rect position, string text, GUIStyle style) => Control("Button", position, text);
        public static bool Button(Rect position, Texture image) => Control("Button", position, Name(image));
        public static bool Button(Rect position, Texture image, GUIStyle style) => Control("Button", position, Name(image));

        public static bool Toggle(Rect position, bool value, string text) =>
            Control("Toggle", position, (value ? "[x]" : "[ ]") + text) ? !value : value;
    }
}
