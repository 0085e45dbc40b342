// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.EventSystems,
// UnityEngine.SocialPlatforms): only the members that the game's scripts and the example call, and
// a small running part (Engine) that plays objects, frames, coroutines, Invoke and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied here: a component gives null, and Clone throws.
            // Unity copies the component's object and returns the matching component.
            var copy = Engine.Clone(original as GameObject, null, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Value is Component c) Engine.Remap(c, map);
            Engine.MakeLive(copy);
            return copy as T;
        }

        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).transform.root.gameObject.kept = true; }

        /// <summary>
        /// Only a GameObject is accepted here, and a component throws InvalidCastException; Unity's
        /// DestroyImmediate also removes a single component.
        /// </summary>
        public static void DestroyImmediate(Object target) { Engine.Destroy((GameObject)target); }

        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, live, kept;
        public string tag = "Untagged";
        public bool isStatic;

        internal GameObject(string name, bool register)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            if (register) { live = true; Engine.live.Add(this); }
        }

        public GameObject(string name) : this(name, true) { }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// SetActive sends no OnEnable or OnDisable here, unlike Unity, which sends them whenever
        /// an object turns on or off.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy && live && !Engine.loading) Engine.AwakeTree(this);
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (live && !Engine.loading && activeInHierarchy) Engine.Awake(c);
            return c;
        }

        /// <summary>
        /// Matches whole names only, so a path such as "Parent/Child" finds nothing here, unlike
        /// Unity.
        /// </summary>
        public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws for an undefined
        /// tag.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is silently skipped here, unlike Unity, which logs an
            // error by default when a message finds no receiver.
            foreach (var b in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(b, methodName, value);
        }

        public void SendMessageUpwards(string methodName, object value = null)
        {
            for (var t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            var found = new List<T>();
            void Walk(Transform t)
            {
                if (!t.gameObject.activeInHierarchy) return;
                found.AddRange(t.gameObject.components.OfType<T>());
                foreach (var child in t.children) Walk(child);
            }
            Walk(transform);
            return found.ToArray();
        }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Console.WriteLine(message); }

        public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.routines.Add(c);
            Engine.Step(c);
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
        internal bool done;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // Parent rotation and scale are ignored: the world position is the parents' offsets
            // added up, unlike Unity.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Transform parent
        {
            get { return _parent; }
            set
            {
                var world = position;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                position = world;
            }
        }

        public Transform root { get { return _parent == null ? this : _parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        static readonly (Color color, string name)[] names = { (red, "red"), (green, "green"), (blue, "blue"), (white, "white") };
        public override string ToString()
        {
            // The four named colours print as their names here, unlike Unity, which always prints
            // RGBA values.
            foreach (var n in names) if (n.color.Equals(this)) return n.name;
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        internal static float time;
    }

    /// <summary>
    /// Only these five keys exist here, unlike Unity's full key set.
    /// </summary>
    public enum KeyCode { None, Escape, D, P, Q, V }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    /// <summary>Keeps its keys in PlayerPrefs.txt in the folder the program runs in.</summary>
    public static class PlayerPrefs
    {
        internal static SortedDictionary<string, object> keys;

        static SortedDictionary<string, object> Keys()
        {
            if (keys != null) return keys;
            keys = new SortedDictionary<string, object>(StringComparer.Ordinal);
            if (System.IO.File.Exists(Engine.prefsFile))
                foreach (var line in System.IO.File.ReadAllLines(Engine.prefsFile))
                {
                    var part = line.Split('\t');
                    keys[part[0]] = part[1] == "int" ? int.Parse(part[2], CultureInfo.InvariantCulture) : (object)float.Parse(part[2], CultureInfo.InvariantCulture);
                }
            return keys;
        }

        static void Set(string key, object value)
        {
            Keys()[key] = value;
            // Each Set rewrites the whole file at once, unlike Unity, which keeps changes in
            // memory until PlayerPrefs.Save or quit.
            System.IO.File.WriteAllLines(Engine.prefsFile, keys.Select(k => k.Key + "\t" + (k.Value is int ? "int" : "float") + "\t" + Convert.ToString(k.Value, CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key) { return Keys().TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return Keys().TryGetValue(key, out var v) && v is float f ? f : 0f; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static bool HasKey(string key) { return Keys().ContainsKey(key); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Application
    {
        /// <summary>
        /// Settable here, unlike Unity, where it is read-only at run time.
        /// </summary>
        public static string identifier { get; set; }
        public static void Quit() { Engine.quit = true; Console.WriteLine("Application: quit"); }
        public static void OpenURL(string url) { Console.WriteLine("Application: open " + url); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Sprite : Object { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public bool isPartOfStaticBatch { get; internal set; }
    }

    /// <summary>No renderer here: combining only marks the meshes under the root as batched.</summary>
    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot)
        {
            foreach (var mesh in staticBatchRoot.transform.GetComponentsInChildren<MeshRenderer>()) mesh.isPartOfStaticBatch = true;
        }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { Console.WriteLine("gizmo line " + from + " " + to + " " + color); }
        public static void DrawSphere(Vector3 center, float radius) { Console.WriteLine("gizmo sphere " + center + " " + radius.ToString(CultureInfo.InvariantCulture) + " " + color); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
    }

    public static class Social
    {
        /// <summary>
        /// Always goes to Google Play Games here, whereas Unity's Social forwards to whatever
        /// platform Social.Active holds.
        /// </summary>
        public static void ReportScore(long score, string board, Action<bool> callback) { GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(score, board, callback); }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(achievementID, progress, callback); }
        public static void ShowAchievementsUI() { GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI(); }
    }

    /// <summary>
    /// The engine's running part: live objects, Awake and Start, the frame (Update, coroutines,
    /// Invoke, LateUpdate, OnGUI), scene loads at the frame's end, and messages to scripts.
    /// </summary>
    public static class Engine
    {
        public static readonly string[] scenes = { "MainMenu", "SYVELIN_RACING" };
        public const string prefsFile = "PlayerPrefs.txt";
        public static Action<string> sceneBuilder;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool quit;
        public static float frameTime = 0.02f;
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool loading;
        internal static int frame;
        internal static string activeScene, pendingScene;
        internal static AsyncOperation pendingOperation;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Ends every object and forgets the PlayerPrefs read so far, as a fresh start of the program.</summary>
        public static void Reset()
        {
            foreach (var g in Roots()) Destroy(g);
            routines.Clear(); invokes.Clear(); keysDown.Clear();
            PlayerPrefs.keys = null;
            Time.timeScale = 1; Time.time = 0; quit = false; pendingScene = null; pendingOperation = null;
        }

        internal static IEnumerable<GameObject> Active() { return live.Where(g => g.activeInHierarchy).ToArray(); }

        public static GameObject[] Roots() { return live.Where(g => g.transform.parent == null).ToArray(); }

        /// <summary>Takes a built object out of the scene: a prefab, copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (var t in go.Tree()) { t.live = false; live.Remove(t); }
            return go;
        }

        static IEnumerable<GameObject> Tree(this GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children)
                foreach (var g in child.gameObject.Tree()) yield return g;
        }

        internal static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name + (parent == null ? "(Clone)" : ""), false) { tag = source.tag, active = source.active, isStatic = source.isStatic };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            foreach (var c in source.components.Skip(1))
            {
                var k = c.Copy();
                k.gameObject = copy;
                if (k is MonoBehaviour m) m.awoken = m.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var child in source.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
        }

        internal static void MakeLive(GameObject go)
        {
            var all = go.Tree().ToList();
            foreach (var g in all) { g.live = true; live.Add(g); }
            AwakeTree(go);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy || !go.live) return;
            foreach (var c in go.components.ToArray()) Awake(c);
            foreach (var child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour m && !m.awoken && !c.gameObject.destroyed)
            {
                m.awoken = true;
                Call(m, "Awake");
            }
        }

        internal static void Destroy(GameObject go)
        {
            foreach (var g in go.Tree().ToList())
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
                live.Remove(g);
            }
            go.transform.parent = null;
        }

        /// <summary>Calls a script's method by name, with one argument when it takes one; a failure is printed, as Unity logs it, and play goes on.</summary>
        public static void Call(MonoBehaviour b, string name, object arg = null)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = b.GetType(); method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null) return;
            var parameters = method.GetParameters();
            object[] args = parameters.Length == 0 ? null : new[] { arg == null || parameters[0].ParameterType.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
            try
            {
                var result = method.Invoke(b, args);
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + name + ")");
            }
        }

        internal static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e)
            {
                c.done = true;
                Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + c.owner.GetType().Name + " coroutine)");
                return;
            }
            // Any yielded value but WaitForSeconds, an AsyncOperation or a nested coroutine
            // included, resumes next frame here. Unity waits until the operation or the nested
            // routine is done.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            c.frame = frame;
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToArray();
        }

        /// <summary>Loads a scene by name now: drops the scene's objects but those kept, then builds and wakes the new ones.</summary>
        public static void Load(string scene)
        {
            foreach (var g in Roots().Where(g => !g.kept)) Destroy(g);
            routines.RemoveAll(c => c.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            activeScene = scene;
            loading = true;
            sceneBuilder(scene);
            loading = false;
            foreach (var g in Roots()) AwakeTree(g);
        }

        /// <summary>Runs one frame; a scene asked for during it is loaded at its end. Answers whether one was.</summary>
        public static bool Frame()
        {
            frame++;
            // Each frame advances by the fixed frameTime scaled by timeScale, unlike Unity, where
            // a frame's length varies.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            // Scripts switched on by another's Start start in the same frame.
            for (var starting = Scripts().Where(m => !m.started).ToArray(); starting.Length > 0; starting = Scripts().Where(m => !m.started).ToArray())
                foreach (var m in starting)
                {
                    m.started = true;
                    Call(m, "Start");
                }
            foreach (var m in Scripts()) Call(m, "Update");
            foreach (var c in routines.ToArray())
            {
                if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { routines.Remove(c); continue; }
                if (c.frame < frame && Time.time >= c.resumeAt) Step(c);
            }
            foreach (var i in invokes.Where(i => Time.time >= i.at).ToArray())
            {
                invokes.Remove(i);
                if (!i.owner.destroyed) Call(i.owner, i.method);
            }
            foreach (var m in Scripts()) Call(m, "LateUpdate");
            foreach (var m in Scripts()) Call(m, "OnGUI");
            keysDown.Clear();
            if (pendingScene == null) return false;
            var scene = pendingScene;
            pendingScene = null;
            Load(scene);
            if (pendingOperation != null) { pendingOperation.isDone = true; pendingOperation.progress = 1; pendingOperation = null; }
            return true;
        }

        public static void DrawGizmos()
        {
            foreach (var m in Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray()) Call(m, "OnDrawGizmos");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Any name is taken here and built at the frame's end, unlike Unity, which logs an error
        /// for a scene not in the build and loads nothing.
        /// </summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = Engine.scenes[sceneBuildIndex]; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.pendingScene = sceneName;
            return Engine.pendingOperation = new AsyncOperation { progress = 0.9f };
        }

        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;

        void Awake() { current = this; }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Only named by a using directive in the game's scripts.
    internal static class Namespace { }
}
