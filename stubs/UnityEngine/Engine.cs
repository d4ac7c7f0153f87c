// Stands in for the Unity engine's player loop: simulated time, lifecycle messages, coroutines, Invoke, scene loading,
// the materialising scene (blank objects for what scripts ask of it) and the one-unit trigger check.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives simulated frames of a fixed 1/60 s. Each Step advances Time and sends Start to
    /// behaviours that are due. It then runs FixedUpdate with the trigger check, followed by
    /// Update, Invoke, coroutines, FrameUpdate, LateUpdate and end-of-frame coroutines. Last, it
    /// destroys what is due and applies queued scene loads. Building a scene holds every Awake back
    /// until all of its components exist. A script's serialized field left empty is filled with a
    /// blank object, a thirty-element array or list, or a component already in the scene.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.unscaledTime + time; }
        public override bool keepWaiting { get { return Time.unscaledTime < until; } }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done = true;
        public virtual bool isDone { get { return done; } }
        /// <summary>
        /// Unity reports the real loading fraction here, which stops at 0.9 while activation is
        /// held back. This stub reports only 0.9 until the load is done, then 1.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0.9f; } }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float until;
        internal int frame;
        internal bool done;
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = 60;
        // The game is built for Android.
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// Always true in this stub, whereas Unity gives false in the editor outside Play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static string persistentDataPath
        {
            get
            {
                // Unity returns a fixed per-platform folder here. This stub uses the folder named
                // by the GAME_DATA environment variable, or save under the working directory, and
                // creates it on every read.
                string dir = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA") ?? "save");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        /// <summary>
        /// Unity's player quits without a log line. This stub logs the call and sets the flag that
        /// makes Run stop before its next frame, so the process itself goes on.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); Engine.quitRequested = true; }
        public static AsyncOperation LoadLevelAsync(int index) { return SceneManagement.SceneManager.LoadSceneAsync(index); }
    }

    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        // How long a materialised serialized array or list is: enough for the indexes the scripts read.
        public const int DefaultArrayLength = 30;

        /// <summary>Raised once a frame after every Update (tweens advance here).</summary>
        public static event Action FrameUpdate;
        /// <summary>Raised when the player starts afresh (Reset): what lives outside the scene ends too.</summary>
        public static event Action Resetting;
        /// <summary>Raised after a scene is built and awake.</summary>
        public static event Action<int> SceneLoaded;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly List<SceneLoad> loads = new List<SceneLoad>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static List<Behaviour> pendingAwake;
        static float fixedAccumulator;
        internal static bool quitRequested;

        public static int ActiveSceneIndex { get; private set; } = -1;
        public static string ActiveSceneName { get; private set; } = "";
        public static int SceneCount { get { return scenes.Count; } }
        public static bool QuitRequested { get { return quitRequested; } }

        internal sealed class InvokeEntry { public MonoBehaviour owner; public string method; public float at; public float repeat; public Action action; }
        sealed class SceneLoad : AsyncOperation
        {
            public int index;
            public override bool isDone { get { return done; } }
        }

        public static void RegisterScene(int buildIndex, string name, Action build) { scenes[buildIndex] = (name, build); }
        /// <summary>
        /// A name that was never registered makes First throw InvalidOperationException, so
        /// SceneManager.LoadScene and LoadSceneAsync by name throw in this stub. Unity instead logs
        /// an error and loads nothing.
        /// </summary>
        public static int SceneIndex(string name) { return scenes.First(s => s.Value.name == name).Key; }
        public static string SceneName(int index) { return scenes[index].name; }

        /// <summary>Ends every object and timer, as a fresh start of the player (the registered scenes stay).</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) Kill(g);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); loads.Clear(); touching.Clear();
            pendingAwake = null; fixedAccumulator = 0; quitRequested = false;
            Time.timeScale = 1; Time.time = 0; Time.unscaledTime = 0; Time.frameCount = 0;
            ActiveSceneIndex = -1; ActiveSceneName = "";
            Input.Clear();
            Resetting?.Invoke();
        }

        /// <summary>Loads a scene at once (the start's first scene).</summary>
        public static void LoadScene(int index) { DoLoad(index); }

        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !quitRequested; i++) Step();
        }

        public static void Step()
        {
            // What a command between frames destroyed goes at the end of that command's frame, before this one runs.
            DestroyDue();
            Time.unscaledDeltaTime = FrameTime;
            // Every frame lasts exactly FrameTime here, whatever real time has passed; Unity
            // measures the real time between frames.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += FrameTime;
            Time.frameCount++;
            Input.BeginFrame();

            foreach (Behaviour b in behaviours.ToArray()) StartIfDue(b);

            fixedAccumulator += Time.deltaTime;
            // As in Unity, Time.deltaTime inside FixedUpdate is the fixed step (bosscontrol.cs:21).
            float frameDelta = Time.deltaTime;
            Time.deltaTime = Time.fixedDeltaTime;
            while (Time.fixedDeltaTime > 0 && fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                foreach (Behaviour b in behaviours.ToArray()) if (b.started && b.isActiveAndEnabled && !b.destroyed) Message(b, "FixedUpdate");
                CheckTriggers();
                TickCoroutines(typeof(WaitForFixedUpdate));
            }
            Time.deltaTime = frameDelta;

            foreach (Behaviour b in behaviours.ToArray()) if (b.started && b.isActiveAndEnabled && !b.destroyed) Message(b, "Update");
            TickInvokes();
            TickCoroutines(null);
            Guard(() => FrameUpdate?.Invoke());
            foreach (Behaviour b in behaviours.ToArray()) if (b.started && b.isActiveAndEnabled && !b.destroyed) Message(b, "LateUpdate");
            TickCoroutines(typeof(WaitForEndOfFrame));

            DestroyDue();
            foreach (SceneLoad op in loads.ToArray())
            {
                if (!op.allowSceneActivation) break;
                loads.Remove(op);
                DoLoad(op.index);
                op.done = true;
            }
        }

        static void DestroyDue()
        {
            foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToArray())
            {
                destroyQueue.Remove(d);
                Kill(d.obj);
            }
        }

        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { LogException(e); }
        }
        public static void LogException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
        static MethodInfo[] Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
            return methodCache[(type, name)] = list.ToArray();
        }
        public static bool HasMethod(object target, string name) { return Methods(target.GetType(), name).Length > 0; }

        /// <summary>Calls a method by name, as SendMessage, Invoke or a scene event does; an exception is printed and the frame goes on.</summary>
        public static object Call(object target, string name, object[] args)
        {
            args = args ?? new object[0];
            foreach (MethodInfo m in Methods(target.GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Count(p => !p.IsOptional) > args.Length || ps.Length < args.Length) continue;
                object[] actual = new object[ps.Length];
                bool fits = true;
                for (int i = 0; i < ps.Length && fits; i++)
                {
                    if (i >= args.Length) { actual[i] = ps[i].DefaultValue; continue; }
                    fits = TryConvert(args[i], ps[i].ParameterType, out actual[i]);
                }
                if (!fits) continue;
                try { return m.Invoke(m.IsStatic ? null : target, actual); }
                catch (Exception e) { LogException(e); return null; }
            }
            return null;
        }
        static bool TryConvert(object value, Type type, out object result)
        {
            result = value;
            if (value == null) return !type.IsValueType;
            if (type.IsInstanceOfType(value)) return true;
            if (value is string s)
            {
                try
                {
                    if (type == typeof(bool)) { result = bool.Parse(s); return true; }
                    if (type.IsEnum) { result = Enum.Parse(type, s); return true; }
                    if (type.IsPrimitive) { result = Convert.ChangeType(s, type, System.Globalization.CultureInfo.InvariantCulture); return true; }
                    // A button's object argument: the scene object of that name or path (as `show` prints it), or its component.
                    GameObject g = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) ? objects.FirstOrDefault(o => !o.destroyed && (o.name == s || o.transform.Path == s)) : null;
                    if (g != null) { result = type == typeof(GameObject) ? g : g.GetComponent(type); return true; }
                }
                catch (FormatException) { return false; }
            }
            return false;
        }
        static void Message(Behaviour b, string name) { if (b is MonoBehaviour || Methods(b.GetType(), name).Length > 0) Call(b, name, null); }

        // ---- lifecycle ----
        internal static void ComponentAdded(Component c)
        {
            if (!(c is Behaviour b)) return;
            behaviours.Add(b);
            if (pendingAwake != null) { pendingAwake.Add(b); return; }
            Materialize(b);
            if (b.go.activeInHierarchy) Wake(b);
        }
        static void Wake(Behaviour b)
        {
            if (!b.awoken && !b.destroyed)
            {
                b.awoken = true;
                Message(b, "Awake");
            }
            if (b.enabled && !b.enableSent && !b.destroyed && b.go.activeInHierarchy)
            {
                b.enableSent = true;
                Message(b, "OnEnable");
            }
        }
        static void Sleep(Behaviour b)
        {
            if (!b.enableSent) return;
            b.enableSent = false;
            Message(b, "OnDisable");
        }
        static void StartIfDue(Behaviour b)
        {
            if (b.started || b.destroyed || !b.awoken || !b.isActiveAndEnabled) return;
            b.started = true;
            Message(b, "Start");
        }
        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.go.activeInHierarchy || pendingAwake != null && pendingAwake.Contains(b)) return;
            if (b.enabled) Wake(b); else Sleep(b);
        }
        internal static void ActivityChanged(GameObject g, bool wasActive)
        {
            bool now = g.activeInHierarchy;
            if (now == wasActive || pendingAwake != null) return;
            var all = g.GetComponentsInChildren<Behaviour>(true);
            if (now) { foreach (Behaviour b in all) if (b.go.activeInHierarchy) Wake(b); }
            else
            {
                foreach (Behaviour b in all) Sleep(b);
                var owners = new HashSet<Behaviour>(all);
                StopCoroutines(c => owners.Contains(c.owner));
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            destroyQueue.Add((obj, Time.time + t));
        }
        static void Kill(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
                foreach (Component c in g.components.ToArray()) Kill(c);
                g.transform.parentTf?.children.Remove(g.transform);
                g.transform.destroyed = true;
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Component c)
            {
                // Unity logs an error when asked to destroy a Transform. This stub ignores the
                // request silently.
                if (c is Transform) return;
                if (c is Behaviour b)
                {
                    Sleep(b);
                    if (b.awoken) Message(b, "OnDestroy");
                    behaviours.Remove(b);
                    if (b is MonoBehaviour mb) { StopCoroutines(x => x.owner == mb); invokes.RemoveAll(i => i.owner == mb); }
                }
                c.go.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        // ---- scenes ----
        internal static AsyncOperation LoadAsync(int index)
        {
            var op = new SceneLoad { index = index, done = false, allowSceneActivation = true };
            loads.Add(op);
            return op;
        }
        internal static void LoadNextFrame(int index) { loads.Add(new SceneLoad { index = index, done = false, allowSceneActivation = true }); }

        static void DoLoad(int index)
        {
            if (!scenes.TryGetValue(index, out var scene))
            {
                Debug.LogError("Scene with build index " + index + " couldn't be loaded: it is not in the build");
                return;
            }
            foreach (GameObject g in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToArray()) Kill(g);
            touching.Clear();
            ActiveSceneIndex = index;
            ActiveSceneName = scene.name;
            Build(scene.build);
            SceneLoaded?.Invoke(index);
        }

        /// <summary>Builds objects as a scene does: every component exists before any Awake; then fields, Awake, OnEnable.</summary>
        public static void Build(Action build)
        {
            var outer = pendingAwake;
            pendingAwake = new List<Behaviour>();
            List<Behaviour> made;
            try { Guard(build); }
            finally { made = pendingAwake; pendingAwake = outer; }
            foreach (Behaviour b in made) Materialize(b);
            foreach (Behaviour b in made) if (!b.destroyed && b.go.activeInHierarchy) Wake(b);
        }

        // ---- the materialising scene ----
        static bool IsGameScript(Type t) { return typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != typeof(Engine).Assembly; }
        static bool Serialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)));
        }
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) yield return f;
        }

        internal static void Materialize(Behaviour owner)
        {
            if (IsGameScript(owner.GetType())) Fill(owner, owner.GetType(), owner, "");
        }
        static void Fill(object target, Type type, Behaviour owner, string prefix)
        {
            foreach (FieldInfo f in Fields(type).Where(Serialized))
            {
                object value = f.GetValue(target);
                Type t = f.FieldType;
                string name = prefix + f.Name;
                if (t == typeof(string)) { if (value == null) f.SetValue(target, ""); continue; }
                if (t.IsArray && t.GetArrayRank() == 1)
                {
                    if (value != null && ((Array)value).Length > 0) continue;
                    Type e = t.GetElementType();
                    Array arr = Array.CreateInstance(e, DefaultArrayLength);
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Blank(e, owner, name + "[" + i + "]"), i);
                    f.SetValue(target, arr);
                    continue;
                }
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                {
                    if (value != null) continue;
                    Type e = t.GetGenericArguments()[0];
                    var list = (IList)Activator.CreateInstance(t);
                    for (int i = 0; i < DefaultArrayLength; i++) list.Add(Blank(e, owner, name + "[" + i + "]"));
                    f.SetValue(target, list);
                    continue;
                }
                if (value == null || value is Object o && o.destroyed) f.SetValue(target, Blank(t, owner, name));
                else if (IsSerializableClass(t)) Fill(value, t, owner, name + ".");
            }
        }
        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null;
        }

        // A blank of a serialized field's type, as the scene would have held it.
        static object Blank(Type t, Behaviour owner, string name)
        {
            if (t == typeof(string)) return "";
            if (t.IsValueType) return Activator.CreateInstance(t);
            if (IsGameScript(t)) return objects.Where(g => !g.destroyed).SelectMany(g => g.components).FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed);
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                if (t.IsAbstract) return null;
                // Each blank stands in its own small hierarchy, so code that climbs to a parent reaches only its own.
                var panel = new GameObject("panel");
                panel.transform.SetParent(new GameObject(owner.GetType().Name).transform, false);
                var g = new GameObject(name);
                g.transform.SetParent(panel.transform, false);
                if (t == typeof(GameObject)) return g;
                return g.GetComponent(t);
            }
            if (typeof(Object).IsAssignableFrom(t) && !t.IsAbstract) return Placeholder(t, name);
            if (!IsSerializableClass(t)) return null;
            object made = Activator.CreateInstance(t);
            Fill(made, t, owner, name + ".");
            return made;
        }

        /// <summary>Blank art: an object of the asked type (Sprite, Material, AudioClip, Texture2D...) named after the asset.</summary>
        public static Object Placeholder(Type t, string name)
        {
            ConstructorInfo ctor = t.GetConstructor(Type.EmptyTypes)
                ?? t.GetConstructors().Where(c => c.GetParameters().All(p => p.ParameterType == typeof(int))).OrderBy(c => c.GetParameters().Length).FirstOrDefault();
            if (ctor == null) return null;
            var o = (Object)ctor.Invoke(ctor.GetParameters().Select(p => (object)2).ToArray());
            o.name = name;
            return o;
        }

        // ---- Instantiate: a deep copy of a GameObject with its children and components ----
        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (original is GameObject || original is Component)
            {
                GameObject source = original as GameObject ?? ((Component)original).gameObject;
                var map = new Dictionary<object, object>();
                var made = new List<Behaviour>();
                GameObject copy = CopyTree(source, map, made);
                copy.name = source.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, position.HasValue);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
                foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
                foreach (Behaviour b in made) if (copy.activeInHierarchy && b.go.activeInHierarchy) Wake(b);
                return (Object)map[original];
            }
            var clone = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
            clone.name = original.name + "(Clone)";
            return clone;
        }
        static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<Behaviour> made)
        {
            var g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            if (!source.activeSelf) g.SetActive(false);
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(x => !(x is Transform) && !x.destroyed))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType());
                bool engineType = !IsGameScript(c.GetType());
                foreach (FieldInfo f in Fields(c.GetType()).Where(f => !f.IsStatic && !f.IsInitOnly && (engineType || Serialized(f))))
                    f.SetValue(n, f.GetValue(c));
                n.go = g;
                if (n is Behaviour nb) { nb.awoken = nb.started = nb.enableSent = false; nb.enabled = ((Behaviour)c).enabled; }
                g.components.Add(n);
                map[c] = n;
                if (n is Behaviour b) { behaviours.Add(b); made.Add(b); }
            }
            foreach (Transform child in source.transform.children.ToArray())
                CopyTree(child.gameObject, map, made).transform.SetParent(g.transform, false);
            return g;
        }
        static void Remap(Component c, Dictionary<object, object> map)
        {
            // Unity copies a UnityEvent's persistent listeners into the clone. In this stub a
            // copied event field is replaced by a new, empty event of the same type.
            foreach (FieldInfo f in Fields(c.GetType()).Where(f => !f.IsStatic && !f.IsInitOnly))
            {
                object v = f.GetValue(c);
                if (v is Object o && map.TryGetValue(o, out object m)) f.SetValue(c, m);
                else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
                {
                    Array a = (Array)arr.Clone();
                    for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object e && map.TryGetValue(e, out object me)) a.SetValue(me, i);
                    f.SetValue(c, a);
                }
                else if (v is IList list && v.GetType().IsGenericType && !(v is Array))
                {
                    var l = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object e in list) l.Add(e is Object eo && map.TryGetValue(eo, out object me) ? me : e);
                    f.SetValue(c, l);
                }
                else if (v is Events.UnityEventBase) f.SetValue(c, Activator.CreateInstance(v.GetType()));
            }
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine, method = method };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }
        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(which).ToArray()) { c.done = true; coroutines.Remove(c); }
        }
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); more = false; c.stack.Clear(); }
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); return; }
                    continue;
                }
                object w = top.Current;
                if (w is IEnumerator nested && !(w is CustomYieldInstruction)) { c.stack.Push(nested); continue; }
                c.wait = w;
                c.frame = Time.frameCount;
                if (w is WaitForSeconds s) c.until = Time.time + s.seconds;
                return;
            }
        }
        static bool Ready(Coroutine c, Type phase)
        {
            object w = c.wait;
            if (w is WaitForEndOfFrame || w is WaitForFixedUpdate) return phase == w.GetType();
            if (phase != null) return false;
            if (w is WaitForSeconds) return Time.time >= c.until;
            if (w is Coroutine other) return other.done;
            if (w is AsyncOperation op) return op.isDone;
            if (w is CustomYieldInstruction y) return !y.keepWaiting;
            return Time.frameCount > c.frame;
        }
        static void TickCoroutines(Type phase)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
                if (Ready(c, phase)) Advance(c);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }
        /// <summary>Runs an action after a delay of game time, while its owner lives (animation events use it).</summary>
        public static void Schedule(Component owner, float delay, Action action)
        {
            invokes.Add(new InvokeEntry { owner = owner as MonoBehaviour, method = null, at = Time.time + delay, repeat = -1, action = () => { if (owner != null) action(); } });
        }
        static void TickInvokes()
        {
            foreach (InvokeEntry i in invokes.Where(i => i.at <= Time.time).ToArray())
            {
                if (i.action == null && i.owner == null) { invokes.Remove(i); continue; }
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                if (i.action != null) Guard(i.action);
                else if (i.owner.isActiveAndEnabled || i.repeat <= 0) Call(i.owner, i.method, null);
            }
        }

        // ---- physics: the one-unit trigger check ----
        static void CheckTriggers()
        {
            var cols = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var bodies = cols.Where(c => c.go.components.Any(x => x is Rigidbody)).ToList();
            foreach (Collider body in bodies)
                foreach (Collider trigger in cols.Where(c => c.isTrigger && c.go != body.go))
                {
                    var pair = (body, trigger);
                    bool near = (trigger.transform.TransformPoint(trigger.center) - body.transform.TransformPoint(body.center)).sqrMagnitude <= 1f;
                    // Pairs are matched by world centres within one unit of each other, not by
                    // collider shapes. When a pair separates it is only forgotten: this stub never
                    // sends OnTriggerStay or OnTriggerExit, unlike Unity.
                    if (near && touching.Add(pair))
                    {
                        body.go.SendMessage("OnTriggerEnter", trigger);
                        trigger.go.SendMessage("OnTriggerEnter", body);
                    }
                    else if (!near) touching.Remove(pair);
                }
        }

        // ---- what `show` prints ----
        public static string PathOf(GameObject g) { return g.transform.Path; }
        public static IEnumerable<GameObject> AllObjects() { return objects.Where(g => !g.destroyed).ToArray(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
        /// <summary>
        /// Always true in this stub, even for the scene GetActiveScene returns before any load
        /// (build index -1). Unity gives false for a scene that is not loaded.
        /// </summary>
        public bool isLoaded { get { return true; } }
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings { get { return Engine.SceneCount; } }
        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.ActiveSceneIndex, name = Engine.ActiveSceneName }; }
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadNextFrame(sceneBuildIndex); }
        public static void LoadScene(string sceneName) { Engine.LoadNextFrame(Engine.SceneIndex(sceneName)); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.LoadAsync(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.LoadAsync(Engine.SceneIndex(sceneName)); }
    }
}
