// Stand-in for the Unity engine (UnityEngine): value types, maths, time, input, screen,
// debug output, randomness, audio, textures, colliders and the animator. Only what the game's
// scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override bool Equals(object o) => o is Color c && c == this;
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public bool Contains(Vector3 p) =>
            Math.Abs(p.x - center.x) <= Math.Abs(size.x) / 2 && Math.Abs(p.y - center.y) <= Math.Abs(size.y) / 2
            && Math.Abs(p.z - center.z) <= Math.Abs(size.z) / 2;
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Clamp01(float f) => f < 0 ? 0 : f > 1 ? 1 : f;
        public static int Min(int a, int b) => Math.Min(a, b);
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) { rng = new System.Random(seed); }
        /// <summary>The integer form excludes max, as Unity's does; an empty range gives min.</summary>
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode pressed;
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && pressed == key;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 960 by 640 in this stub, whatever the window; Unity reports the
        /// current screen or window size.
        /// </summary>
        public static int width => 960;
        public static int height => 640;
    }

    public enum SystemLanguage { Chinese, English, Japanese, Korean, Unknown }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        internal byte[] data;
        public byte[] EncodeToPNG() => data;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only raises isPlaying, which stays true until Stop; Unity clears it when a clip
        /// that does not loop ends. PlayClipAtPoint below plays nothing here, while Unity's plays
        /// the clip at that point.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class BoxCollider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position + Vector3.Scale(center, s), Vector3.Scale(size, s));
            }
        }
    }

    public class GUIStyle { }

    /// <summary>Stands for a controller asset: its default state, and the state a trigger leads to.</summary>
    public class RuntimeAnimatorController
    {
        public string defaultState;
        public Func<Animator, string, string> onTrigger;
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public float normalizedTime;
        public int nameHash => Animator.StringToHash("Base Layer." + name);
        public bool IsName(string n) => n == name || n == "Base Layer." + name;
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        string state;
        float stateTime;

        /// <summary>
        /// This is a plain rolling hash whose numbers differ from those of Unity's StringToHash, so
        /// a hash only matches another hash made by this stub.
        /// </summary>
        public static int StringToHash(string name)
        {
            int h = 17;
            foreach (char c in name) h = unchecked(h * 31 + c);
            return h;
        }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) => ints.TryGetValue(name, out int v) ? v : 0;
        public void SetTrigger(string name)
        {
            string next = runtimeAnimatorController?.onTrigger?.Invoke(this, name);
            if (next != null) { state = next; stateTime = 0; }
        }
        /// <summary>
        /// IsInTransition is always false in this stub, where a trigger switches state at once;
        /// Unity's is true while a transition blends between states.
        /// </summary>
        public bool IsInTransition(int layer) => false;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) =>
            new AnimatorStateInfo { name = state, normalizedTime = stateTime };
        void OnEnable() { state = runtimeAnimatorController?.defaultState; stateTime = 0; }
        void Update() { stateTime += Time.deltaTime; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 1;
        /// <summary>
        /// Any active camera counts here; Unity's Camera.main is the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize * 2 / Screen.height;
            return new Vector3(transform.position.x + (p.x - Screen.width / 2f) * unit,
                transform.position.y + (p.y - Screen.height / 2f) * unit, p.z);
        }
    }
}
