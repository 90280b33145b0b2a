// Stand-in for Unity's core value types and static services (Vector2/3, Color, Rect, Time, Input, Screen, Application, Debug, PlayerPrefs, JsonUtility, Resources, attributes, yield instructions).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 one { get { return new Vector2(1, 1); } }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return dx * dx + dy * dy + dz * dz < 1e-10f;
        }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && x == v.x && y == v.y && z == v.z; }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Time
    {
        internal static double timeD, realtimeD, unscaledD;
        public static float timeScale { get; set; } = 1;
        public static float time { get { return (float)timeD; } }
        public static float unscaledTime { get { return (float)unscaledD; } }
        public static float realtimeSinceStartup { get { return (float)realtimeD; } }
        public static float deltaTime { get; private set; }
        internal static int frameCount;

        /// <summary>
        /// All clocks move only here, by the step passed in, while Unity's realtimeSinceStartup
        /// follows the real clock. For example, timeScale 0.5 and dt 0.02 add 0.01 to time and 0.02
        /// to the unscaled clocks.
        /// </summary>
        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * timeScale;
            timeD += (double)dt * timeScale;
            unscaledD += dt;
            realtimeD += dt;
        }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        internal static HashSet<KeyCode> pending = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        /// <summary>
        /// Keys queued in pending become the up set for one frame; GetKeyUp is Unity's only Input
        /// query here.
        /// </summary>
        internal static void BeginFrame() { up = pending; pending = new HashSet<KeyCode>(); }
        internal static void EndFrame() { up.Clear(); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed 1080 by 1920 here; Unity reports the real screen size.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

    public static class Application
    {
        static string Env(string name) { return Environment.GetEnvironmentVariable(name); }

        public static string persistentDataPath
        {
            get
            {
                // Taken from UNITY_PERSISTENT_DATA_PATH or a temp subfolder and created on each
                // read; Unity gives a per-app folder on the device.
                var p = Env("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "picturewords-persistent");
                Directory.CreateDirectory(p);
                return p.TrimEnd('/');
            }
        }

        public static string dataPath
        {
            get
            {
                var p = Env("UNITY_DATA_PATH");
                if (!string.IsNullOrEmpty(p)) return p.TrimEnd('/');
                // Walks up from the program folder to one holding src/Assembly-CSharp.csproj;
                // Unity gives the player's data folder instead.
                for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "src", "Assembly-CSharp.csproj"))) return Path.Combine(d.FullName, "src");
                return AppContext.BaseDirectory.TrimEnd('/');
            }
        }

        public static SystemLanguage systemLanguage
        {
            // Read from UNITY_SYSTEM_LANGUAGE, English if unset or unknown; Unity asks the device.
            get { return Enum.TryParse(Env("UNITY_SYSTEM_LANGUAGE"), true, out SystemLanguage l) ? l : SystemLanguage.English; }
        }

        public static NetworkReachability internetReachability
        {
            // Only UNITY_INTERNET=off gives NotReachable; Unity checks the actual connection.
            get { return Env("UNITY_INTERNET") == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        /// <summary>
        /// Fixed values: always Android, never the editor.
        /// </summary>
        public static string identifier { get { return "com.example.picturewords"; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }

        /// <summary>
        /// Only printed; Unity opens the address.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }

        public static void Quit()
        {
            // Sets Host.QuitRequested instead of ending the player as Unity does.
            Host.QuitRequested = true;
            Console.WriteLine("[Quit]");
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[Log] " + message); }
        public static void LogWarning(object message) { Console.WriteLine("[Warning] " + message); }
        public static void LogError(object message) { Console.WriteLine("[Error] " + message); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> data;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Data
        {
            get
            {
                var file = FilePath;
                if (data == null || loadedFrom != file)
                {
                    loadedFrom = file;
                    data = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                }
                return data;
            }
        }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Data.TryGetValue(key, out var v) ? v : defaultValue; }
        /// <summary>
        /// Kept in memory until Save; Unity also writes prefs when the app quits.
        /// </summary>
        public static void SetString(string key, string value) { Data[key] = value; }
        public static void Save()
        {
            // Written whole and then moved in place, so a reader never sees half a file.
            File.WriteAllText(FilePath + ".tmp", JsonConvert.SerializeObject(Data));
            File.Move(FilePath + ".tmp", FilePath, true);
        }
    }

    public static class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                var chain = new List<Type>();
                for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType) chain.Insert(0, t);
                var list = new List<MemberInfo>();
                foreach (var t in chain)
                    foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly
                            && !typeof(Object).IsAssignableFrom(f.FieldType) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                            list.Add(f);
                return list;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }

            protected override JsonObjectContract CreateObjectContract(Type type)
            {
                var c = base.CreateObjectContract(type);
                if (!type.IsValueType && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                {
                    c.DefaultCreator = () => System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                    c.DefaultCreatorNonPublic = false;
                }
                return c;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
        };

        /// <summary>
        /// Runs through Json.NET, so dictionaries and top-level arrays also work, which Unity's
        /// JsonUtility does not support.
        /// </summary>
        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, settings); }
        public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj, settings); }
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            // Finds only .json text and .png images under dataPath/Resources on disk; Unity loads
            // any asset type from the built game.
            var file = Path.Combine(Application.dataPath, "Resources", path);
            var name = Path.GetFileName(path);
            if (File.Exists(file + ".json")) return new TextAsset { name = name, bytes = File.ReadAllBytes(file + ".json") };
            if (File.Exists(file + ".png"))
            {
                var tex = new Texture2D(2, 2) { name = name };
                tex.LoadImage(File.ReadAllBytes(file + ".png"));
                return tex;
            }
            return null;
        }
    }

    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        /// <summary>
        /// The text is dropped; Unity shows it in the Inspector.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<System.Collections.IEnumerator> stack = new Stack<System.Collections.IEnumerator>();
        internal object wait;
        internal int frame;
        internal double until;
        internal bool done;
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly string javaName;

        public AndroidJavaObject(string className, params object[] args)
        {
            javaName = className;
            Console.WriteLine("[Android] new " + className + "(" + Args(args) + ")");
        }

        internal AndroidJavaObject(string javaName, bool quiet) { this.javaName = javaName; }

        static string Args(object[] args)
        {
            return string.Join(", ", Array.ConvertAll(args ?? new object[0], a => a is string s ? "\"" + s + "\"" : a == null ? "null" : a.ToString()));
        }

        T Result<T>(string expr)
        {
            Console.WriteLine("[Android] " + expr);
            // A Java object or string stands for the expression that gave it, so later calls print where it came from.
            if (typeof(T) == typeof(string)) return (T)(object)expr;
            // No Java runs: other result types come back as default, such as 0, false or null.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(expr, true) : default(T);
        }

        public void Call(string methodName, params object[] args) { Result<object>(javaName + "." + methodName + "(" + Args(args) + ")"); }
        public T Call<T>(string methodName, params object[] args) { return Result<T>(javaName + "." + methodName + "(" + Args(args) + ")"); }
        public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(javaName + "." + methodName + "(" + Args(args) + ")"); }
        public T GetStatic<T>(string fieldName) { return Result<T>(javaName + "." + fieldName); }
        public override string ToString() { return javaName; }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { Console.WriteLine("[Android] class " + className); }
    }
}
