// Stand-in for the Unity engine (UnityEngine): objects, components, the life cycle of behaviours,
// time, input, PlayerPrefs and scenes, with only the members that the game, the host and the
// tests call. The screen and the speakers are a log on standard output, one line an event.
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The frame loop and the log; the host drives it.</summary>
    public static class Engine
    {
        public static TextWriter Out = Console.Out;
        public static bool Quiet, Quit;
        public static string SceneName, Pending;
        public static readonly Dictionary<string, Action> Scenes = new();
        internal static readonly List<GameObject> Objects = new();
        internal static readonly List<(MonoBehaviour target, string method, float due)> Invokes = new();
        static string last;

        public static void Log(string line)
        {
            if (Quiet) return;
            last = line;
            Out.WriteLine(line);
        }

        internal static void LogNew(string line) { if (line != last) Log(line); }

        internal static void Change<T>(ref T field, T value, string line)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value)) Log(line);
            field = value;
        }

        public static GameObject Find(string name) => Objects.FirstOrDefault(o => o.name == name);

        static List<MonoBehaviour> Behaviours => Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        /// <summary>Awake once when first active; OnEnable/OnDisable on each change of active-and-enabled.</summary>
        internal static void Refresh()
        {
            if (Quiet) return;
            foreach (var b in Behaviours)
            {
                if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; b.Send("Awake"); }
                bool on = b.isActiveAndEnabled;
                if (on != b.wasOn) { b.wasOn = on; b.Send(on ? "OnEnable" : "OnDisable"); }
            }
        }

        public static void StartPending() => Start(Behaviours);

        static void Start(List<MonoBehaviour> list)
        {
            foreach (var b in list)
                if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Send("Start"); }
        }

        public static void Frame()
        {
            Time.deltaTime = Time.step * Time.timeScale;
            Time.time += Time.deltaTime;
            // Only what is active at the start of the frame gets its Start and updates in it.
            var list = Behaviours.Where(b => b.isActiveAndEnabled).ToList();
            void SendAll(string message)
            {
                foreach (var b in list)
                    if (b.started && b.isActiveAndEnabled) b.Send(message);
            }
            Start(list);
            // FixedUpdate runs exactly once per frame here, unlike Unity, which runs it on its own
            // fixed timestep, zero or more times a frame.
            SendAll("FixedUpdate");
            SendAll("Update");
            foreach (var call in Invokes.Where(i => i.due <= Time.time).ToList())
            {
                Invokes.Remove(call);
                call.target.Send(call.method);
            }
            SendAll("LateUpdate");
            Input.Next();
            EndFrame();
        }

        /// <summary>The end of a frame, or of a call between frames: animator lines, then a scene load.</summary>
        public static void EndFrame()
        {
            foreach (var a in Objects.SelectMany(o => o.components).OfType<Animator>()) a.Flush();
            if (Pending != null) Load(Pending);
        }

        /// <summary>Every object of the old scene goes; the builder for the name makes the new one.</summary>
        public static void Load(string name)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Pending = null;
            // Only OnDisable is sent on a load; OnDestroy never is, unlike Unity, which calls it
            // for each object of the old scene.
            foreach (var b in Behaviours)
                if (b.wasOn) { b.wasOn = false; b.Send("OnDisable"); }
            Objects.Clear();
            Invokes.Clear();
            SceneName = name;
            Log("scene " + name);
            Quiet = true;
            Scenes[name]();
            Quiet = false;
            Refresh();
        }
    }

    public class Object
    {
        public string name;
        /// <summary>
        /// Only a null reference is false here; in Unity a destroyed object also tests false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
        /// <summary>
        /// Gives the bare name, while Unity's Object.ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new();
        bool active;

        public GameObject(string name, GameObject parent = null, bool active = true)
        {
            this.name = name;
            this.active = active;
            // Every object gets a RectTransform here; in Unity a plain GameObject has a Transform,
            // and only UI objects have a RectTransform.
            transform = Attach(new RectTransform());
            if (parent != null) { transform.p = parent.transform; parent.transform.children.Add(transform); }
            Engine.Objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.p == null || transform.p.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active) return;
            active = value;
            Engine.Log($"active {name} {(value ? "on" : "off")}");
            Engine.Refresh();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T AddComponent<T>() where T : Component, new()
        {
            var c = Attach(new T());
            Engine.Refresh();
            return c;
        }

        T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            // The name is copied once. In Unity a component's name is its object's name, so a
            // later rename shows on both.
            c.name = name;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled { get => on; set { if (on == value) return; on = value; Engine.Refresh(); } }
        public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, wasOn;

        public void Invoke(string methodName, float time) => Engine.Invokes.Add((this, methodName, Time.time + time));
        public static void print(object message) => Debug.Log(message);

        /// <summary>Calls a message such as Update by name, private ones too.</summary>
        internal void Send(string message)
        {
            var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try { m?.Invoke(this, null); }
            catch (TargetInvocationException e) { Engine.Log($"exception {GetType().Name}.{message} {e.InnerException}"); }
        }
    }

    public class Transform : Component
    {
        internal Transform p;
        internal readonly List<Transform> children = new();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent => p;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 position
        {
            // No scale enters the position here, while Unity also applies each parent's scale.
            get => p == null ? localPosition : p.position + p.rotation * localPosition;
            set => localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
        }
        public Quaternion rotation
        {
            get => p == null ? localRotation : p.rotation * localRotation;
            set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
        }
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;
        public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public void LookAt(Transform target)
        {
            var d = target.position - position;
            rotation = Quaternion.Euler(-MathF.Atan2(d.y, new Vector2(d.x, d.z).magnitude) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is this fixed step times timeScale, unlike Unity, where it is the measured
        /// frame time.
        /// </summary>
        public const float step = 1f / 30;
        public static float timeScale = 1, deltaTime, time;
    }

    public enum KeyCode { W, S, O, LeftShift, UpArrow, DownArrow, Return }

    /// <summary>Axes and held buttons or keys, set by the host for each frame.</summary>
    public static class Input
    {
        static HashSet<string> held = new(), before = new();
        static Dictionary<string, float> axes = new();
        public static bool multiTouchEnabled;

        public static void Set(Dictionary<string, float> axisValues, IEnumerable<string> heldNames)
        {
            axes = axisValues;
            held = new HashSet<string>(heldNames);
        }
        internal static void Next() => before = held;

        /// <summary>
        /// An axis or button that was not set reads 0 or false here, where Unity throws for a name
        /// that is not in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !before.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => !held.Contains(buttonName) && before.Contains(buttonName);
        public static bool GetKey(KeyCode key) => GetButton(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
    }

    /// <summary>Ints and floats kept in a file in the working directory.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values go to this text file and are written on each set, unlike Unity, which keeps them
        /// in platform storage and writes them on Save or quit.
        /// </summary>
        public const string File = "playerprefs.txt";
        static Dictionary<string, string> values;
        static Dictionary<string, string> Values => values ??= System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => int.TryParse(Values.GetValueOrDefault(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : 0;
        public static float GetFloat(string key) => float.TryParse(Values.GetValueOrDefault(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static void DeleteAll() { Values.Clear(); Save(); }

        static void Set(string key, string value) { Values[key] = value; Save(); }
        static void Save() => System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "=" + p.Value));
    }

    public enum SystemLanguage { Unknown, Chinese, Czech, English, French, German, Indonesian, Italian, Japanese, Korean, Polish, Portuguese, Russian, Spanish, Turkish, Vietnamese }

    public static class Application
    {
        /// <summary>The neutral language of the process's UI culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                var c = CultureInfo.CurrentUICulture;
                while (c.Parent.Name != "") c = c.Parent;
                return Enum.TryParse<SystemLanguage>(c.EnglishName, out var l) ? l : SystemLanguage.Unknown;
            }
        }

        public static void Quit()
        {
            Engine.Log("quit");
            Engine.Quit = true;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// A message equal to the line logged just before is dropped, unlike Unity, which logs
        /// every call.
        /// </summary>
        public static void Log(object message) => Engine.LogNew("log " + message);
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        public int shortNameHash;
    }

    /// <summary>No animation graph: the current state is none.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> ints = new(), shown = new();
        RuntimeAnimatorController controller;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => controller;
            set => Engine.Change(ref controller, value, $"anim {name} controller {value}");
        }
        public void SetInteger(string param, int value) => ints[param] = value;

        /// <summary>Prints the parameters that differ from those printed before, once a frame.</summary>
        internal void Flush()
        {
            foreach (var (param, value) in ints)
                if (!shown.TryGetValue(param, out var old) || old != value) Engine.Log($"anim {name} {param}={(shown[param] = value)}");
        }
        public void SetTrigger(string trigger) => Engine.Log($"anim {name} trigger {trigger}");
        /// <summary>
        /// Always gives a zero state hash, where Unity reports the real current state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => default;
        public static int StringToHash(string name) => name.Aggregate(17, (h, c) => h * 31 + c);
    }

    public class Animation : Behaviour
    {
        public void Play() => Engine.Log($"anim {name} play");
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Engine.Log($"sound {name}: {clip}");
        public void PlayOneShot(AudioClip oneShot) => Engine.Log($"sound {name}: {oneShot}");
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
        public override string ToString() => "offset " + mainTextureOffset;
    }

    public class Renderer : Behaviour
    {
        public Material material = new();
    }

    public class MeshRenderer : Renderer { }

    public class CanvasGroup : Behaviour
    {
        float a = 1;
        public float alpha { get => a; set => Engine.Change(ref a, value, $"alpha {name} {value}"); }
    }

    /// <summary>A plain perspective projection: 60° field of view on an 800x600 screen.</summary>
    public class Camera : Behaviour
    {
        const float Width = 800, Height = 600;

        public Vector3 WorldToViewportPoint(Vector3 point)
        {
            var l = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            float t = MathF.Tan(MathF.PI / 6) * l.z;
            return new Vector3(0.5f + l.x / (t * Width / Height) / 2, 0.5f + l.y / t / 2, l.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            var v = WorldToViewportPoint(point);
            return new Vector3(v.x * Width, v.y * Height, v.z);
        }
    }
}
