// Stand-ins for the engine's value types and static services (maths, time, input, logging,
// application, JSON, coroutine waits): only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    /// <summary>Keeps only the Euler angles it was made from; nothing here rotates a child.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public static Color white => new Color(1, 1, 1, 1);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
        public static float Abs(float value) => Math.Abs(value);
        public static bool Approximately(float a, float b) => Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), 1e-6f);
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();
        public static void InitState(int seed) => generator = new System.Random(seed);
        /// <summary>The maximum is excluded, as in the engine; an empty range gives min.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
        /// <summary>Both ends are included, as in the engine.</summary>
        public static float Range(float min, float max) => min + (max - min) * (float)(generator.Next() / (double)(int.MaxValue - 1));
    }

    /// <summary>A simulated clock: every frame is 0.02 s.</summary>
    public static class Time
    {
        internal static double now;
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
        internal static void Advance() => now += deltaTime;
        internal static void Clear() => now = 0;
    }

    public enum KeyCode { None, A, D, E, M, S, W, Escape }

    /// <summary>Keys are pressed and released by the host; axes come from A/D and W/S without smoothing.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pendingDown = new HashSet<KeyCode>(), pendingUp = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal") return (held.Contains(KeyCode.D) ? 1 : 0) - (held.Contains(KeyCode.A) ? 1 : 0);
            if (axisName == "Vertical") return (held.Contains(KeyCode.W) ? 1 : 0) - (held.Contains(KeyCode.S) ? 1 : 0);
            throw new ArgumentException("Input Axis " + axisName + " is not setup.");
        }

        internal static void BeginFrame()
        {
            down.Clear(); up.Clear();
            down.UnionWith(pendingDown); up.UnionWith(pendingUp);
            held.UnionWith(pendingDown); held.ExceptWith(pendingUp);
            pendingDown.Clear(); pendingUp.Clear();
        }

        internal static void Clear() { pendingDown.Clear(); pendingUp.Clear(); held.Clear(); down.Clear(); up.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Report("log: " + message);
    }

    public static class Application
    {
        private static string dataPath;

        /// <summary>A folder this machine can write; the host or a test may point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null) dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "comic-standin");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set => dataPath = value;
        }

        public static void Quit()
        {
            // Nothing stops here: a flag is set on Engine and reported, where Unity's player would
            // close the application.
            Engine.QuitRequested = true;
            Engine.Report("quit");
        }

        /// <summary>
        /// No browser is opened; the link is only reported.
        /// </summary>
        public static void OpenURL(string url) => Engine.Report("url: " + url);
    }

    /// <summary>Hands on to System.Text.Json with public fields included.</summary>
    public static class JsonUtility
    {
        /// <summary>
        /// Unlike Unity's JsonUtility, System.Text.Json also writes and reads public properties and
        /// skips private fields marked SerializeField.
        /// </summary>
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json)
        {
            try { return JsonSerializer.Deserialize<T>(json, options); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool isDone;
    }

    /// <summary>Its work is done when the coroutine that waits on it first looks, on the frame after it began.</summary>
    public class AsyncOperation : YieldInstruction
    {
        private Action work;
        internal AsyncOperation(Action work) { this.work = work; }

        /// <summary>
        /// There is no isDone, progress or completed event to poll, unlike Unity's AsyncOperation;
        /// the work runs only when Complete is called.
        /// </summary>
        internal bool Complete()
        {
            Action w = work;
            work = null;
            w?.Invoke();
            return true;
        }
    }
}
