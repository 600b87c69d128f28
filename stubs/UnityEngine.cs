// Stand-in for the Unity engine (UnityEngine): objects, components and the hierarchy, the
// lifecycle of scripts (Awake, OnEnable, Start, Update, OnDisable), scene loads, frames, Invoke
// timers and coroutines, Instantiate, SendMessage, PlayerPrefs, Resources and Application.
// The host (example/) registers the scenes and prefabs and drives the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        internal string objectName;
        internal bool destroyed;
        internal virtual bool IsDead => destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsDead, bNull = b is null || b.IsDead;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        /// <summary>
        /// ToString gives the bare name; Unity's Object.ToString adds the type name in brackets
        /// after it.
        /// </summary>
        public override string ToString() => name;

        /// <summary>
        /// Destroy takes effect at once, and no OnDestroy is called: the object compares equal to
        /// null and leaves the engine's lists before this call returns. Unity defers destruction to
        /// the end of the frame and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object o) => Engine.Destroy(o);
        public static Object Instantiate(Object original) => Engine.Clone(original, null);
        /// <summary>
        /// The rotation argument is ignored, since transforms here have no rotation; Unity sets the
        /// copy's rotation as well.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Engine.Clone(original, null);
            Engine.TransformOf(copy).position = position;
            return copy;
        }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => Engine.SceneComponents(type).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.SceneComponents(typeof(T)).Cast<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool template;
        bool active = true;
        public int layer;
        public Transform transform { get; }

        public GameObject(string name)
        {
            objectName = name;
            template = Engine.buildingTemplate > 0;
            transform = new Transform();
            Engine.Attach(this, transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy =>
            active && !destroyed && !template && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Engine.FillSerializedLists(c);
            Engine.Attach(this, c);
            Engine.Refresh(this, false);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(transform, includeInactive, found);
            return found.ToArray();
        }
        static void Collect<T>(Transform t, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            found.AddRange(t.gameObject.components.OfType<T>());
            foreach (Transform child in t.children.ToList()) Collect(child, includeInactive, found);
        }

        public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, false, null);
        public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, true, value);

        /// <summary>
        /// The name is compared whole; Unity's Find reads a name containing a slash as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => !o.template && o.activeInHierarchy && o.name == name);
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, enabledCalled, started;
        internal override bool IsDead => destroyed || owner is null || owner.destroyed;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set { if (isEnabled == value) return; isEnabled = value; if (owner != null) Engine.Refresh(owner, false); }
        }
    }

    public class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.AddTimer(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddTimer(this, methodName, time, repeatRate);
        public bool IsInvoking(string methodName) => Engine.timers.Any(t => t.target == this && t.method == methodName);
        public void CancelInvoke() => Engine.timers.RemoveAll(t => t.target == this);
        public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.target == this && t.method == methodName);
        /// <summary>
        /// The first step runs at once, and each later step runs once per frame whatever the
        /// routine yields; Unity waits on yielded instructions such as WaitForSeconds or another
        /// coroutine.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.coroutines.Add((this, routine));
            return new Coroutine();
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value, true); }
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
            Engine.Refresh(gameObject);
        }
        /// <summary>
        /// lossyScale and position leave out rotation, which this Transform lacks; Unity's combine
        /// the parents' rotations as well.
        /// </summary>
        public Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition);
            set
            {
                if (parentTransform is null) { localPosition = value; return; }
                Vector3 s = parentTransform.lossyScale, d = value - parentTransform.position;
                localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
        public void Translate(Vector3 v) => position += v;
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
        /// <summary>
        /// Quit only sets the flag that stops Engine.Run; a built Unity player closes.
        /// </summary>
        public static void Quit() { Engine.quit = true; }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "NoodleShop");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>Follows the process culture: English gives English, anything else what it is.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "zh": return SystemLanguage.Chinese;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }

    /// <summary>Keeps its values in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> values;
        static string loadedFrom;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string[]> Values
        {
            get
            {
                string file = FilePath;
                if (values == null || loadedFrom != file)
                {
                    loadedFrom = file;
                    values = File.Exists(file)
                        ? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file))
                        : new Dictionary<string, string[]>();
                }
                return values;
            }
        }
        /// <summary>
        /// Every Set rewrites the whole file at once; Unity keeps changes in memory and writes them
        /// on Save or when the application quits.
        /// </summary>
        static void Set(string key, string type, string value)
        {
            Values[key] = new[] { type, value };
            Save();
        }
        static string Get(string key, string type) =>
            Values.TryGetValue(key, out string[] v) && v[0] == type ? v[1] : null;

        public static void Save() => File.WriteAllText(FilePath, System.Text.Json.JsonSerializer.Serialize(Values));
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void SetInt(string key, int value) => Set(key, "i", value.ToString());
        public static void SetString(string key, string value) => Set(key, "s", value);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, "i") is string s ? int.Parse(s) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, "s") ?? defaultValue;
    }

    /// <summary>A prefab template registered by the host, else a file under the Resources folder.</summary>
    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            if (Engine.prefabs.TryGetValue(path, out Func<GameObject> build))
            {
                if (!Engine.templates.TryGetValue(path, out GameObject template))
                {
                    Engine.buildingTemplate++;
                    try { template = build(); } finally { Engine.buildingTemplate--; }
                    Engine.templates[path] = template;
                }
                return template;
            }
            string file = Directory.Exists(Path.GetDirectoryName(Path.Combine(root, path)))
                ? Directory.GetFiles(Path.GetDirectoryName(Path.Combine(root, path)), Path.GetFileName(path) + ".*").FirstOrDefault()
                : null;
            if (file == null) return null;
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".png": case ".jpg": return new Texture2D { objectName = path, data = File.ReadAllBytes(file) };
                case ".mp3": case ".ogg": case ".wav": return new AudioClip { objectName = path };
                default: return new TextAsset { objectName = path, text = File.ReadAllText(file) };
            }
        }

        public static T Load<T>(string path) where T : Object
        {
            Object o = Load(path);
            if (o is GameObject go && typeof(Component).IsAssignableFrom(typeof(T))) return go.GetComponent<T>();
            return o as T;
        }
    }

    /// <summary>
    /// The host's side of the engine: scene and prefab registration, frames, keys, and the
    /// bookkeeping of objects, timers and coroutines.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        internal static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Action> posted = new List<Action>();
        internal static string pendingScene;
        internal static int buildingTemplate;
        static int loading;
        public static bool quit;

        internal class Timer
        {
            public MonoBehaviour target;
            public string method;
            public float left, repeat;
        }

        /// <summary>Runs the action at the start of the next frame, as a message from the platform.</summary>
        public static void Post(Action action) => posted.Add(action);

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; templates.Remove(path); }

        /// <summary>The objects of the loaded scenes that have no parent, in creation order.</summary>
        public static IEnumerable<GameObject> Roots => objects.Where(o => !o.template && o.transform.parent is null).ToList();

        public static void Frame(float seconds = 1f / 30)
        {
            if (pendingScene != null) LoadPending();
            foreach (Action action in posted.ToList()) { posted.Remove(action); action(); }
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            foreach (Component c in components.ToList())
                if (!c.IsDead && c.enabledCalled && !c.started) { c.started = true; Call(c, "Start"); }
            foreach (Component c in components.ToList())
                if (!c.IsDead && c.enabledCalled && c.started) Call(c, "Update");
            if (Time.timeScale > 0)
            {
                foreach (Timer t in timers.ToList())
                {
                    if (!timers.Contains(t)) continue;
                    if (t.target.IsDead) { timers.Remove(t); continue; }
                    t.left -= Time.deltaTime;
                    if (t.left > 1e-4f) continue;
                    if (t.repeat >= 0) t.left += t.repeat; else timers.Remove(t);
                    Call(t.target, t.method);
                }
            }
            foreach (var co in coroutines.ToList())
            {
                if (co.owner.IsDead || !co.owner.gameObject.activeInHierarchy || !co.routine.MoveNext())
                    coroutines.Remove(co);
            }
            Input.pressed = KeyCode.None;
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 30) && !quit; i++) Frame();
        }

        public static void Press(KeyCode key)
        {
            Input.pressed = key;
            Frame();
        }

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject root in Roots) Destroy(root);
            timers.Clear();
            coroutines.Clear();
            Application.loadedLevelName = name;
            loading++;
            try { scenes[name](); } finally { loading--; }
            foreach (GameObject root in Roots) Refresh(root);
        }

        internal static void AddTimer(MonoBehaviour target, string method, float time, float repeat) =>
            timers.Add(new Timer { target = target, method = method, left = time, repeat = repeat });

        internal static void Attach(GameObject go, Component c)
        {
            c.owner = go;
            go.components.Add(c);
            if (!go.template) components.Add(c);
        }

        /// <summary>Unity's serializer gives public lists and arrays empty values, never null.</summary>
        internal static void FillSerializedLists(Component c)
        {
            foreach (FieldInfo f in SerializedFields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        yield return f;
        }

        /// <summary>
        /// Brings every component below go to the state its object's activity and its enabled flag
        /// ask for: Awake on first activation, then OnEnable or OnDisable as the state changes.
        /// </summary>
        internal static void Refresh(GameObject go, bool children = true)
        {
            if (loading > 0 || go.template) return;
            foreach (Component c in go.components.ToList())
            {
                if (c.IsDead) continue;
                if (go.activeInHierarchy && !c.awoken) { c.awoken = true; Call(c, "Awake"); }
                bool want = !c.IsDead && c.awoken && go.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
                if (want && !c.enabledCalled) { c.enabledCalled = true; Call(c, "OnEnable"); }
                else if (!want && c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable"); }
            }
            if (children)
                foreach (Transform child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name + args), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(type, name + args)] = m;
        }

        static void Call(Component c, string name)
        {
            MethodInfo m = Find(c.GetType(), name, 0);
            if (m == null) return;
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void SendMessage(GameObject go, string name, bool withValue, object value)
        {
            bool received = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = Find(mb.GetType(), name, withValue ? 1 : 0) ?? (withValue ? Find(mb.GetType(), name, 0) : null);
                if (m == null) continue;
                received = true;
                try { m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
            if (!received) Debug.LogError("SendMessage " + name + " has no receiver on " + go.name + "!");
        }

        internal static IEnumerable<Object> SceneComponents(Type type) =>
            components.Where(c => !c.IsDead && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy).ToList();

        internal static Transform TransformOf(Object o) => o is GameObject go ? go.transform : ((Component)o).transform;

        internal static void Destroy(Object o)
        {
            if (o is null || o.IsDead) return;
            if (o is GameObject go)
            {
                go.SetActive(false);
                go.transform.parentTransform?.children.Remove(go.transform);
                go.transform.parentTransform = null;
                MarkDestroyed(go);
            }
            else if (o is Component c)
            {
                if (c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable"); }
                c.gameObject.components.Remove(c);
                components.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) { c.destroyed = true; components.Remove(c); }
            foreach (Transform child in go.transform.children.ToList()) MarkDestroyed(child.gameObject);
        }

        /// <summary>
        /// Copies a whole hierarchy with its components and serialized field values; references
        /// into the copied hierarchy point at the copies. The copy wakes unless a scene is loading.
        /// </summary>
        internal static Object Clone(Object original, Transform parent)
        {
            if (!(original is GameObject) && !(original is Component)) return original;
            GameObject source = original is GameObject g ? g : ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            loading++;
            GameObject copy;
            try
            {
                copy = CopyObject(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from && !(from is Transform))
                        foreach (FieldInfo f in SerializedFields(from.GetType()))
                            f.SetValue(pair.Value, CopyValue(f.GetValue(from), map));
                if (parent != null) copy.transform.SetParent(parent, false);
            }
            finally { loading--; }
            Refresh(copy);
            return map[original];
        }

        static GameObject CopyObject(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { layer = source.layer, template = false };
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(copy, cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyObject(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _: return value;
                case Array a:
                    var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(CopyValue(a.GetValue(i), map), i);
                    return array;
            }
            Type type = value.GetType();
            if (type.IsValueType) return value;
            if (value is IList list && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (type.IsSerializable)
            {
                object copy = Activator.CreateInstance(type, true);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        f.SetValue(copy, CopyValue(f.GetValue(value), map));
                return copy;
            }
            return value;
        }
    }
}
