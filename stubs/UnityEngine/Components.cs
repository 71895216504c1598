// Stand-in for Unity's built-in components: an orthographic Camera with raycasts against box
// colliders, and Animator, Animation, AudioSource, renderers and UI parts that keep their state
// (nothing is drawn or heard).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        Matrix4x4? projection;

        public static Camera main
        {
            // Unity takes the first enabled camera tagged MainCamera; this takes the first enabled
            // Camera on any active object, tag or not.
            get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Matrix4x4 projectionMatrix
        {
            get { return projection ?? Matrix4x4.Ortho(orthographicSize * aspect, orthographicSize, 0.3f, 1000); }
            set { projection = value; }
        }

        public void ResetProjectionMatrix() { projection = null; }

        float flip { get { return Math.Sign(projectionMatrix.m00); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + flip * (2 * p.x - Screen.width) / Screen.height * orthographicSize,
                c.y + (2 * p.y - Screen.height) / Screen.height * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3((flip * (w.x - c.x) / orthographicSize * Screen.height + Screen.width) / 2,
                ((w.y - c.y) / orthographicSize * Screen.height + Screen.height) / 2, w.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        internal float distance;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        /// <summary>The nearest box collider of an active object that the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null) continue;
                Vector3 c = go.transform.position, h = Vector3.Scale(go.transform.lossyScale, box.size);
                // near starts at 0, so a ray that starts inside a box hits it at distance 0, where
                // Unity's Raycast does not report that collider. Boxes here are axis-aligned and
                // ignore rotation.
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i], lo = c[i] - Math.Abs(h[i]) / 2, hi = c[i] + Math.Abs(h[i]) / 2;
                    if (Math.Abs(d) < 1e-6f) { if (o < lo || o > hi) { near = 1; far = 0; } continue; }
                    float t1 = Math.Min((lo - o) / d, (hi - o) / d), t2 = Math.Max((lo - o) / d, (hi - o) / d);
                    near = Math.Max(near, t1);
                    far = Math.Min(far, t2);
                }
                if (near <= far) hits.Add(new RaycastHit { collider = box, distance = near });
            }
            hitInfo = hits.OrderBy(x => x.distance).FirstOrDefault();
            return hits.Count > 0;
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        /// <summary>The state last played, for the host to show.</summary>
        public string state { get; private set; }
        /// <summary>
        /// Only the name is kept and nothing plays, so handlers that Unity would call from
        /// animation events never run.
        /// </summary>
        public void Play(string stateName) { state = stateName; }
    }

    public class AnimationState
    {
        public float normalizedTime;
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string clip]
        {
            get
            {
                if (!states.ContainsKey(clip)) states[clip] = new AnimationState();
                return states[clip];
            }
        }

        public bool Play(string clip) { playing = clip; return true; }
        public void CrossFade(string clip) { playing = clip; }
        public bool IsPlaying(string clip) { return playing == clip; }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1;
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        /// <summary>The clip that PlayOneShot last started, for the host to show.</summary>
        public AudioClip lastOneShot { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, whereas Unity clears it when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    /// <summary>Immediate-mode GUI: nothing is drawn here.</summary>
    public static class GUI
    {
        public static void Label(Rect position, string text) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
