// Stand-in for the game engine's values, settings and services: a plain replacement with only the members
// that the scripts of src/ call. The host (Engine) sets time and taps; nothing here draws or plays sound.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length)
        {
            float r = t % (2 * length);
            if (r < 0) r += 2 * length;
            return length - Math.Abs(r - length);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    /// <summary>
    /// Only three platforms exist here, where Unity's enum lists many more.
    /// </summary>
    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static int targetFrameRate = -1;
        // This machine's platform, unless the host or a test sets another.
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 that nothing here updates, whereas Unity's Screen.height is read-only and
        /// reports the current screen or window height in pixels.
        /// </summary>
        public static int height = 1920;
    }

    public static class Input
    {
        internal static bool tapped;
        // A tap counts as the left button (0) pressed in the one frame after Engine.Tap.
        public static bool GetMouseButtonDown(int button) => button == 0 && tapped;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes the message's text to standard output, whereas Unity sends it to its console and
        /// player log; the tests read it back through Console.SetOut.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // Kept in a file under the user's config folder, one per running program, so that it lasts from run to run.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "unity3d-stand-in", System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? "player", "prefs");
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values() => values ??= File.Exists(file)
            ? File.ReadLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Values().TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values()[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, Values().Select(p => p.Key + "\t" + p.Value));
        }

        public static void DeleteAll()
        {
            Values().Clear();
            Save();
        }
    }
}
