// Stand-in for Unity's player loop, which the host drives: Awake and OnEnable once a scene or prefab
// is built, then each frame Start, the mouse events, Update, the coroutines and the destroys. Also
// Time, Input and Screen, whose values the host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static GameObject mouseTarget;

        /// <summary>A fresh start of the player: an empty scene and the engine's values as at launch; the saved prefs stay.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroying.Clear();
            routines.Clear();
            mouseTarget = null;
            Time.time = 0;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            Input.mouseHeld = Input.wasHeld = false;
            Input.keys.Clear();
            Resources.prefabs.Clear();
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject root)
        {
            IEnumerable<MonoBehaviour> own = root.components.OfType<MonoBehaviour>();
            return root.activeSelf ? own.Concat(root.transform.children.ToList().SelectMany(c => Behaviours(c.gameObject))) : Enumerable.Empty<MonoBehaviour>();
        }

        /// <summary>Awake, then OnEnable, for each behaviour of an active object built since the last call.</summary>
        public static void Awake(GameObject root)
        {
            if (!root.activeInHierarchy) return;
            foreach (MonoBehaviour b in Behaviours(root).ToList())
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                    if (b.enabled) Call(b, "OnEnable");
                }
        }

        internal static void Enable(GameObject root, bool on)
        {
            if (root.transform.parent != null && !root.transform.parent.gameObject.activeInHierarchy) return;
            List<MonoBehaviour> list = Behaviours(root).ToList();
            foreach (MonoBehaviour b in list.Where(x => x.awoken && x.enabled))
                Call(b, on ? "OnEnable" : "OnDisable");
            if (on) Awake(root);
        }

        internal static void Call(MonoBehaviour b, string method)
        {
            var m = b.Find(method);
            if (m == null || m.GetParameters().Length > 0) return;
            try { b.Invoke(m, null); }
            catch (Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + method + ")"); }
        }

        internal static Coroutine Run(MonoBehaviour owner, string name, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, name = name, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message + " (" + c.owner.GetType().Name + ")"); more = false; }
            if (!more) { routines.Remove(c); return; }
            WaitForSeconds w = c.routine.Current as WaitForSeconds;
            // A yield of anything but WaitForSeconds waits for the next tick of Time.time. With
            // Time.timeScale at 0 the time stands still and the routine never resumes, whereas
            // Unity resumes a null yield every frame.
            c.wakeTime = w == null ? Time.time + 1e-6f : Time.time + w.seconds;
        }

        static bool Live(MonoBehaviour b) { return b.awoken && b.gameObject.activeInHierarchy; }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame()
        {
            // Each frame counts as exactly 0.02 s times timeScale, whereas Unity's clock follows
            // real time, so timings here depend only on the number of frames run.
            Time.time += frameTime * Time.timeScale;
            Input.down = Input.mouseHeld && !Input.wasHeld;
            Input.up = !Input.mouseHeld && Input.wasHeld;
            Input.wasHeld = Input.mouseHeld;
            List<MonoBehaviour> all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in all.Where(x => !x.started && x.enabled && Live(x)))
            {
                b.started = true;
                Call(b, "Start");
            }
            if (Input.down)
            {
                RaycastHit hit;
                mouseTarget = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
                Mouse("OnMouseDown");
            }
            else if (Input.mouseHeld) Mouse("OnMouseDrag");
            else if (Input.up) { Mouse("OnMouseUp"); mouseTarget = null; }
            foreach (MonoBehaviour b in all.Where(x => x.started && x.enabled && Live(x)))
                Call(b, "Update");
            foreach (Coroutine c in routines.ToList())
                if (routines.Contains(c) && c.wakeTime <= Time.time && Live(c.owner)) Step(c);
            foreach (GameObject go in destroying.ToList()) Remove(go);
            destroying.Clear();
            Input.keys.Clear();
        }

        static void Mouse(string message)
        {
            if (mouseTarget == null || !mouseTarget.activeInHierarchy) return;
            foreach (MonoBehaviour b in mouseTarget.components.OfType<MonoBehaviour>().ToList()) Call(b, message);
        }

        internal static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
            go.destroyed = true;
            go.transform.parent = null;
            objects.Remove(go);
            routines.RemoveAll(r => r.owner.gameObject == go);
        }
    }

    public static class Time
    {
        public static float time;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>The host sets mousePosition, mouseHeld (button 0) and keys; a touch follows the mouse, as on a device.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool wasHeld, down, up;

        /// <summary>
        /// Only button 0 exists here: unlike Unity, any other button never reports down or up.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static int touchCount { get { return mouseHeld || up ? 1 : 0; } }

        public static Touch[] touches
        {
            get
            {
                if (touchCount == 0) return new Touch[0];
                return new[] { new Touch { position = mousePosition, phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : TouchPhase.Moved } };
            }
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }
}
