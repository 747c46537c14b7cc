// Stand-in for the Unity engine, written for spAce-Croissant's scripts (not Unity's code):
// the frame loop that the host steps, with Time, Input, KeyCode, Debug, Application, coroutines and SceneManager.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 1f / 60f;
        public static System.Action<string> buildScene; // the host builds a scene's objects
        public static string sceneName;
        public static bool quit;
        public static System.Action frameEnd; // the host shows the frame
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<GameObject, double> destroyAt = new Dictionary<GameObject, double>();
        internal static string nextScene;
        internal static int frameCount;
        internal static double time;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        // Every object of the scene goes, and the host builds the named one; static fields keep their values.
        public static void LoadScene(string name)
        {
            System.Console.WriteLine("LoadScene " + name);
            nextScene = null;
            objects.Clear();
            coroutines.Clear();
            destroyAt.Clear();
            touching.Clear();
            sceneName = name;
            buildScene(name);
        }

        public static GameObject Prefab(string name) => new GameObject(name, false);

        // One frame of 1/60 s with these keys, buttons and axes held.
        public static void Step(IEnumerable<string> held, Dictionary<string, float> axes)
        {
            frameCount++;
            time += frameTime;
            Input.NextFrame(held, axes);
            foreach (var b in Behaviours())
            {
                if (b.enabled && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            Physics();
            foreach (var b in Behaviours()) if (b.enabled && b.started) Send(b, "Update");
            foreach (var c in coroutines.ToList()) c.Resume();
            coroutines.RemoveAll(c => c.done);
            foreach (var b in Behaviours()) if (b.enabled && b.started) Send(b, "LateUpdate");
            Visibility();
            frameEnd?.Invoke();
            foreach (var pair in destroyAt.Where(d => d.Value <= time + 1e-6).ToList())
            {
                destroyAt.Remove(pair.Key);
                objects.Remove(pair.Key);
            }
            if (nextScene != null) LoadScene(nextScene);
        }

        internal static IEnumerable<T> All<T>() => objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).Where(c => c != null);

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.gameObject.activeSelf);

        internal static void SendAll(GameObject target, string message, object argument = null)
        {
            foreach (var b in target.GetComponents<MonoBehaviour>()) Send(b, message, argument);
        }

        // Calls the script's method of that name, private or public, as Unity's messages do.
        internal static void Send(Component target, string message, object argument = null)
        {
            var key = (target.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        // Bodies move by their velocity; colliders that start to overlap get OnTriggerEnter2D or OnCollisionEnter2D.
        static void Physics()
        {
            foreach (var body in All<Rigidbody2D>()) body.transform.position += (Vector3)(body.velocity * frameTime);
            var colliders = All<Collider2D>().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Vector3 a = colliders[i].transform.position, b = colliders[j].transform.position;
                    // Two colliders count as touching when their positions are less than 1 apart
                    // on both x and y, whatever their shapes; Unity tests the colliders' actual
                    // shapes.
                    if (System.Math.Abs(a.x - b.x) < 1f && System.Math.Abs(a.y - b.y) < 1f) now.Add((colliders[i], colliders[j]));
                }
            }
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                if (!a.gameObject.activeSelf || !b.gameObject.activeSelf) continue;
                bool trigger = a.isTrigger || b.isTrigger;
                // Both objects get the message even when neither has a Rigidbody2D; in Unity one
                // of the two must have a Rigidbody2D for these messages to be sent.
                SendAll(a.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b : new Collision2D(b.gameObject));
                SendAll(b.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? a : new Collision2D(a.gameObject));
            }
            touching = now;
        }

        // An object whose sprite leaves the main camera's view gets OnBecameInvisible.
        static void Visibility()
        {
            var camera = Camera.main;
            if (camera == null) return;
            foreach (var renderer in All<Renderer>().ToList())
            {
                bool visible = renderer.enabled && camera.Sees(renderer.bounds);
                if (renderer.visible && !visible) SendAll(renderer.gameObject, "OnBecameInvisible");
                renderer.visible = visible;
            }
        }
    }

    public class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        object waitFor;
        int frame;
        double until;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Next()
        {
            done = !routine.MoveNext();
            waitFor = routine.Current;
            frame = Engine.frameCount;
            if (waitFor is WaitForSeconds wait) until = Engine.time + wait.seconds;
        }

        // Goes on when its wait is over; ends with its object's deactivation or destruction.
        internal void Resume()
        {
            var o = owner.gameObject;
            if (done || !o.activeSelf || !Engine.objects.Contains(o))
            {
                done = true;
                return;
            }
            bool ready = waitFor is WaitForSeconds ? Engine.time >= until - 1e-6
                : waitFor is Coroutine inner ? inner.done
                : Engine.frameCount > frame;
            if (ready) Next();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        /// <summary>
        /// Always 1/60 s in this stub, where Unity gives the measured length of the last frame.
        /// </summary>
        public static float deltaTime => Engine.frameTime;
        public static float time => (float)Engine.time;
    }

    public enum KeyCode { A, D, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift, JoystickButton0 }

    // What the host says is held in this frame: KeyCode names, button names, and axes.
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static void NextFrame(IEnumerable<string> names, Dictionary<string, float> values)
        {
            before = held;
            held = new HashSet<string>(names);
            axes = values;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !before.Contains(key.ToString());
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;
        /// <summary>
        /// Returns exactly what GetAxis returns, the host's value; in Unity GetAxis smooths
        /// keyboard and joystick input over time and GetAxisRaw does not.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
        public static void LogError(object message) => System.Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static void Quit()
        {
            System.Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene changes at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
    }
}
