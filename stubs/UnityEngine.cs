// Stand-in for the Unity engine (UnityEngine), which cannot be had here: objects, components and their
// lifecycle, messages, coroutines, invokes, transforms, touches and ray casts, saved settings and scene
// loading, run by a frame loop (PlayerLoop) that the host drives. No rendering, physics simulation or audio
// output: sounds, vibration, opened pages and quitting are written to the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>
        /// Only GameObjects can be copied here: a component passed in fails the cast, whereas Unity
        /// would clone its GameObject and return the copied component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            PlayerLoop.Instantiate((GameObject)original, position, rotation);

        public static void Destroy(Object obj) => PlayerLoop.Destroy(obj);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, running, inScene = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        /// <summary>The object's own flag; it runs only while its parents are active too.</summary>
        public bool active
        {
            get => activeSelf;
            set
            {
                if (destroyed) throw new InvalidOperationException("The object " + name + " has been destroyed");
                activeSelf = value;
                PlayerLoop.Refresh(this);
            }
        }

        public bool activeInHierarchy => activeSelf && inScene && !destroyed &&
            (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public static GameObject Find(string name) =>
            PlayerLoop.objects.FirstOrDefault(g => g.running && g.name == name);

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            if (value is SendMessageOptions options) SendMessage(methodName, null, options);
            else SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options) =>
            PlayerLoop.Send(this, methodName, value, options);
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
        public void SendMessage(string methodName, object value, SendMessageOptions options) =>
            gameObject.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) => routine.done = true;
        public void Invoke(string methodName, float time) => PlayerLoop.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) =>
            PlayerLoop.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
    }

    public class Transform : Component
    {
        Vector3 worldPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        /// <summary>The world position; children move with it.</summary>
        public Vector3 position
        {
            get => worldPosition;
            set => Move(value - worldPosition);
        }

        internal void Move(Vector3 delta)
        {
            worldPosition += delta;
            foreach (var child in children) child.Move(delta);
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                PlayerLoop.Refresh(gameObject);
            }
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", Tidy(x), Tidy(y), Tidy(z));

        static float Tidy(float f) => (float)Math.Round(f, 2) + 0f;
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override bool Equals(object o) => o is Color c && c == this;
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>From min up to, but not including, max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
        /// <summary>
        /// Here max is excluded for floats as well, while Unity's float Range can return max
        /// itself.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Time
    {
        /// <summary>
        /// Time advances exactly 1/50 s per frame run, so it depends only on the frame count, not
        /// on real time as in Unity.
        /// </summary>
        public static float time => PlayerLoop.frames / 50f;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal bool done;
        internal float resumeAt = -1;
        internal int frame;
        internal Coroutine waitFor;
    }

    /// <summary>Ints by key, written to PlayerPrefs.txt beside the running program at once.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string FilePath => Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var cut = line.LastIndexOf('=');
                        if (cut > 0 && int.TryParse(line.Substring(cut + 1), out var v)) values[line.Substring(0, cut)] = v;
                    }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            File.Delete(FilePath);
        }
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Vector2 mainTextureOffset;
        public Texture mainTexture;

        /// <summary>
        /// The property name is ignored and every call sets the main texture or offset, unlike
        /// Unity, which sets the named property.
        /// </summary>
        public void SetTexture(string propertyName, Texture texture) => mainTexture = texture;
        public void SetTextureOffset(string propertyName, Vector2 offset) => mainTextureOffset = offset;
    }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        float sourceVolume = 1;
        public float pitch = 1;
        public float volume { get => sourceVolume; set => sourceVolume = Math.Clamp(value, 0, 1); }

        /// <summary>Logs the clip while the listener's volume is up.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // Only logs the clip name. volumeScale, the source's volume and pitch, and its enabled
            // flag are ignored, unlike Unity, where a disabled source plays nothing.
            if (AudioListener.volume > 0) PlayerLoop.Write("sound " + clip.name);
        }
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class HingeJoint : Component { }

    /// <summary>A box: the position plus or minus half the local scale in x and y.</summary>
    public class Collider : Behaviour { }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject other) { gameObject = other; }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public struct LayerMask
    {
        public int value;
        public static explicit operator int(LayerMask mask) => mask.value;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.PositiveInfinity, -1);

        /// <summary>The nearest running collider whose box holds the ray, which looks along +z.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            // layerMask is ignored and every ray looks along +z whatever its direction, so any
            // running, enabled collider within maxDistance in front of the origin can be hit,
            // unlike Unity's layer filtering.
            hit = default;
            foreach (var g in PlayerLoop.objects.Where(g => g.running))
            {
                var c = g.GetComponent<Collider>();
                if (c == null || !c.enabled) continue;
                Vector3 p = g.transform.position, s = g.transform.localScale;
                if (Math.Abs(ray.origin.x - p.x) > Math.Abs(s.x) / 2 || Math.Abs(ray.origin.y - p.y) > Math.Abs(s.y) / 2) continue;
                var distance = p.z - ray.origin.z;
                if (distance < 0 || distance > maxDistance) continue;
                if (hit.collider == null || distance < hit.collider.transform.position.z - ray.origin.z) hit.collider = c;
            }
            return hit.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => PlayerLoop.objects
            .Where(g => g.running && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Orthographic: screen (0,0) is the camera's position and a screen unit is a world unit.</summary>
        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray { origin = transform.position + new Vector3(position.x, position.y, 0) };
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static Vector2? touch;
        internal static KeyCode? key;
        /// <summary>
        /// At most one touch, set by the host for a single frame. mousePosition is always zero and
        /// no mouse button ever reads as pressed, unlike Unity.
        /// </summary>
        public static int touchCount => touch.HasValue ? 1 : 0;
        public static Touch GetTouch(int index) => new Touch { position = touch.Value };
        public static bool GetKeyDown(KeyCode code) => key == code;
        public static Vector3 mousePosition => default;
        public static bool GetMouseButtonDown(int button) => false;
    }

    public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// Always Android here.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate;
        public static AsyncOperation LoadLevelAsync(string levelName) => PlayerLoop.RequestScene(levelName);
        public static void OpenURL(string url) => PlayerLoop.Write("open URL " + url);

        /// <summary>
        /// Logs and sets a flag that the host's read loop checks; the program keeps running until
        /// that check.
        /// </summary>
        public static void Quit()
        {
            if (!PlayerLoop.QuitRequested) PlayerLoop.Write("quit");
            PlayerLoop.QuitRequested = true;
        }
    }

    public static class Handheld
    {
        public static void Vibrate() => PlayerLoop.Write("vibrate");
    }

    /// <summary>
    /// The frame loop that the Unity player runs, driven by the host: it registers the scene builders,
    /// loads a scene, sets this frame's touch or key, runs frames and reads the log.
    /// </summary>
    public static class PlayerLoop
    {
        internal sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due, repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Component> pendingStarts = new List<Component>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();
        static string requestedScene;
        static AsyncOperation sceneOperation;
        static bool building;
        internal static int frames;

        public static readonly List<string> Log = new List<string>();
        public static bool QuitRequested { get; internal set; }
        public static IEnumerable<GameObject> Objects => objects;

        internal static void Write(string line) => Log.Add(line);

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Sets the touch (a screen point) or key of the next frame.</summary>
        public static void SetInput(Vector2? touch, KeyCode? key)
        {
            Input.touch = touch;
            Input.key = key;
        }

        /// <summary>Keeps an object and its children outside the scene, as a prefab that never runs itself.</summary>
        public static void MakePrefab(GameObject g)
        {
            g.inScene = false;
            objects.Remove(g);
            foreach (var child in g.transform.children) MakePrefab(child.gameObject);
        }

        /// <summary>Forgets every object, coroutine, invoke and tween, and starts time again from zero.</summary>
        public static void Reset()
        {
            ForgetScene();
            Log.Clear();
            frames = 0;
            requestedScene = null;
            QuitRequested = false;
            AudioListener.volume = 1;
            SetInput(null, null);
            LeaderBoardService.scores.Clear();
        }

        static void ForgetScene()
        {
            objects.Clear(); coroutines.Clear(); invokes.Clear(); pendingStarts.Clear(); destroyQueue.Clear();
            iTween.tweens.Clear();
        }

        /// <summary>Destroys the scene's objects and builds the named scene.</summary>
        public static void LoadScene(string name)
        {
            foreach (var g in objects.Where(g => g.inScene && g.transform.parent == null).ToList()) DestroyNow(g);
            ForgetScene();
            building = true;
            Write("scene " + name);
            try { scenes[name](); }
            finally { building = false; }
            foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) Refresh(g);
        }

        internal static AsyncOperation RequestScene(string name)
        {
            requestedScene = name;
            return sceneOperation = new AsyncOperation();
        }

        /// <summary>One frame of 1/50 s: Start, FixedUpdate, Update, due invokes, coroutines, tweens, then destructions.</summary>
        public static void Frame()
        {
            // No LateUpdate, OnGUI or physics step runs, and FixedUpdate runs exactly once per
            // frame, whereas Unity runs it zero or more times per frame by its fixed timestep.
            while (pendingStarts.Count > 0)
            {
                var starting = pendingStarts.ToList();
                pendingStarts.Clear();
                foreach (var c in starting.Where(c => !c.started && c.gameObject.running))
                {
                    c.started = true;
                    Call(c, "Start");
                }
            }
            foreach (var name in new[] { "FixedUpdate", "Update" })
                foreach (var c in objects.Where(g => g.running).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                    if (c.gameObject.running && !c.destroyed) Call(c, name);
            foreach (var i in invokes.ToList())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (!i.owner.gameObject.running || Time.time < i.due - 0.001f || !invokes.Contains(i)) continue;
                if (i.repeat < 0) invokes.Remove(i); else i.due += i.repeat;
                Call(i.owner, i.method);
            }
            foreach (var co in coroutines.ToList())
            {
                if (co.done || co.owner.destroyed || !co.owner.gameObject.running) { coroutines.Remove(co); continue; }
                // Any yielded value other than a Coroutine or WaitForSeconds, an AsyncOperation
                // included, resumes on the next frame, where Unity would wait for an
                // AsyncOperation to finish.
                var ready = co.waitFor != null ? co.waitFor.done
                    : co.resumeAt >= 0 ? Time.time >= co.resumeAt - 0.001f : frames > co.frame;
                if (ready) Step(co);
            }
            iTween.Step(0.02f);
            Input.touch = null;
            Input.key = null;
            while (destroyQueue.Count > 0)
            {
                var doomed = destroyQueue.ToList();
                destroyQueue.Clear();
                foreach (var o in doomed) DestroyNow(o);
            }
            if (requestedScene != null)
            {
                var name = requestedScene;
                var operation = sceneOperation;
                requestedScene = null;
                LoadScene(name);
                if (operation != null) operation.isDone = true;
            }
            frames++;
        }

        internal static void Refresh(GameObject g)
        {
            if (building) return;
            var should = g.activeInHierarchy;
            if (should != g.running)
            {
                g.running = should;
                foreach (var c in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (should)
                    {
                        if (!c.awoken)
                        {
                            c.awoken = true;
                            Call(c, "Awake");
                            Call(c, "Main");
                        }
                        Call(c, "OnEnable");
                        if (!c.started) pendingStarts.Add(c);
                    }
                    else
                    {
                        Call(c, "OnDisable");
                        foreach (var co in coroutines.Where(co => co.owner == c)) co.done = true;
                    }
                }
            }
            foreach (var child in g.transform.children.ToList()) Refresh(child.gameObject);
        }

        static void Call(Component c, string name)
        {
            var key = (c.GetType(), name);
            if (!callbacks.TryGetValue(key, out var method))
                callbacks[key] = method = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            // Only methods without parameters are found, so Start, Update and the other event
            // methods are called only in that form.
            if (method != null) Invoke(c, method, null);
        }

        /// <summary>Calls a script's method; an IEnumerator that it returns runs as its coroutine.</summary>
        static void Invoke(Component c, MethodInfo method, object[] args)
        {
            object result;
            try { result = method.Invoke(c, args); }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException t ? t.InnerException : e;
                Write("exception in " + c.GetType().Name + "." + method.Name + ": " + inner.Message);
                return;
            }
            if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var name = routine.GetType().Name;
            var co = new Coroutine { owner = owner, routine = routine, method = name.StartsWith("<") ? name.Substring(1, name.IndexOf('>') - 1) : name };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e)
            {
                Write("exception in " + co.owner.GetType().Name + "." + co.method + ": " + e.Message);
                co.done = true;
                return;
            }
            var current = co.routine.Current;
            co.waitFor = current as Coroutine;
            co.resumeAt = current is WaitForSeconds w ? Time.time + w.seconds : -1;
            co.frame = frames;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) =>
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });

        /// <summary>
        /// Calls every method of that name on every script of a running object; a number is converted to the
        /// parameter's type and a receiver with no parameter ignores the value.
        /// </summary>
        internal static void Send(GameObject g, string name, object value, SendMessageOptions options)
        {
            if (!g || !g.running) return;
            var received = false;
            foreach (var c in g.components.OfType<MonoBehaviour>().ToList())
            {
                var methods = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
                var method = methods.FirstOrDefault(m => m.GetParameters().Length == (value == null ? 0 : 1)) ?? methods.FirstOrDefault();
                if (method == null) continue;
                received = true;
                var parameters = method.GetParameters();
                object[] args = null;
                if (parameters.Length == 1)
                {
                    var type = parameters[0].ParameterType;
                    var arg = value;
                    try
                    {
                        if (arg == null) arg = type.IsValueType ? Activator.CreateInstance(type) : null;
                        else if (!type.IsInstanceOfType(arg) && arg is IConvertible) arg = Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
                    }
                    catch (Exception e)
                    {
                        Write("exception in " + c.GetType().Name + "." + name + ": " + e.Message);
                        continue;
                    }
                    args = new[] { arg };
                }
                Invoke(c, method, args);
            }
            if (!received && options == SendMessageOptions.RequireReceiver) Write("no receiver for " + name + " on " + g.name);
        }

        internal static void Destroy(Object obj)
        {
            if (obj) destroyQueue.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component component)
            {
                if (component is MonoBehaviour mb && mb.gameObject.running) Call(mb, "OnDisable");
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            var g = (GameObject)obj;
            foreach (var c in g.components.ToList())
            {
                if (c is MonoBehaviour mb)
                {
                    if (g.running) Call(mb, "OnDisable");
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
            }
            g.running = false;
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
            g.transform.parent?.children.Remove(g.transform);
            objects.Remove(g);
        }

        /// <summary>
        /// Copies the object, its children and their components with their field values; a reference into the
        /// copied hierarchy points at the copy. The copy keeps the original's own active flag.
        /// </summary>
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var wasBuilding = building;
            building = true;
            var copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            // Only fields typed as an Object or as an Object array are redirected into the copy. A
            // List of objects keeps pointing at the originals, unlike Unity, which remaps
            // serialized lists too.
            foreach (var c in map.Values.OfType<Component>())
                for (var type = c.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(c);
                        if (value is Object o && map.TryGetValue(o, out var mapped)) field.SetValue(c, mapped);
                        else if (value is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
                        {
                            var remapped = (Object[])array.Clone();
                            for (var i = 0; i < remapped.Length; i++)
                                if (remapped[i] != null && map.TryGetValue(remapped[i], out var m)) remapped[i] = m;
                            field.SetValue(c, remapped);
                        }
                    }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            building = wasBuilding;
            Refresh(copy);
            return copy;
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.Move(original.transform.position);
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var c in original.components.Skip(1))
            {
                var cc = (Component)memberwiseClone.Invoke(c, null);
                cc.gameObject = copy;
                cc.awoken = cc.started = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in original.transform.children)
            {
                var childCopy = Copy(child.gameObject, map);
                childCopy.transform.parent = copy.transform;
            }
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        /// <summary>Destroys the scene's objects and builds the named one at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => PlayerLoop.RequestScene(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
