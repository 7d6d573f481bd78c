// Plain stand-in of the Unity engine's services and built-in components: only the members that
// the game's scripts use. No physics, rendering or sound: contacts and motion come from the host,
// and what would be seen or heard is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only one touch is modelled: touchCount is 0 or 1 and GetTouch ignores its index, unlike
    /// Unity, which tracks several fingers.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad => (float)(Host.time - Host.levelStart);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode { Return, Escape }

    public static class Input
    {
        internal static bool held, down, up;
        internal static readonly HashSet<string> keys = new HashSet<string>();
        internal static Touch? touch;

        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; internal set; }
        public static int touchCount => touch == null ? 0 : 1;
        public static Touch GetTouch(int index) => touch.Value;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(string name) => keys.Contains(name.ToLowerInvariant());
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString());

        internal static void EndFrame()
        {
            down = up = false;
            keys.Clear();
            if (touch?.phase == TouchPhase.Ended) touch = null;
            else if (touch != null) touch = new Touch { position = touch.Value.position, phase = TouchPhase.Stationary };
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.WindowsEditor;
        public static void LoadLevel(int buildIndex) => Host.LoadLevel(buildIndex);
        public static void OpenURL(string url) => Debug.Log("open " + url);
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 800 by 480 screen, unlike Unity, which reports the real window or display size.
        /// </summary>
        public static int width => 800;
        public static int height => 480;
    }

    /// <summary>Ints kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    /// <summary>Every asset is a blank placeholder of the asked type, named by its path.</summary>
    public static class Resources
    {
        /// <summary>
        /// Never gives null, unlike Unity, whose Load returns null when nothing lies at the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) => Debug.Log("line " + from + " -> " + to);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Texture2D : Object { }

    /// <summary>Plain orthographic mapping: 2 x orthographicSize world units fill the screen's height.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Host.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float Scale => Screen.height / (2 * orthographicSize);

        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3((p.x - transform.position.x) * Scale + Screen.width / 2f,
            (p.y - transform.position.y) * Scale + Screen.height / 2f, p.z - transform.position.z);

        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - Screen.width / 2f) / Scale + transform.position.x,
            (p.y - Screen.height / 2f) / Scale + transform.position.y, p.z + transform.position.z);

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider on an active object whose box the ray crosses.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled))
            {
                // near starts at 0, so a ray that begins inside a box hits it at distance 0,
                // unlike Unity, whose raycasts do not report a collider the ray starts inside.
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    float lo = c.transform.position[i] - c.size[i] / 2, hi = lo + c.size[i], o = ray.origin[i], d = ray.direction[i];
                    if (d == 0)
                    {
                        if (o < lo || o > hi) near = float.MaxValue;
                        continue;
                    }
                    near = Math.Max(near, Math.Min((lo - o) / d, (hi - o) / d));
                    far = Math.Min(far, Math.Max((lo - o) / d, (hi - o) / d));
                }
                if (near <= far && near < hit.distance) hit = new RaycastHit { collider = c, distance = near };
            }
            return hit.collider != null;
        }
    }

    /// <summary>A box centred on its object's position.</summary>
    public class Collider : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    /// <summary>Holds what physics would read and report; rpm stays 0 unless set.</summary>
    public class WheelCollider : Collider
    {
        public float steerAngle, motorTorque, brakeTorque, rpm;
    }

    public struct WheelHit { }

    public class CharacterController : Collider
    {
        /// <summary>
        /// No collision checks: the full motion is applied, unlike Unity, where colliders stop or
        /// slide the controller.
        /// </summary>
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public enum RigidbodyInterpolation { None, Interpolate }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 centerOfMass;
        public bool isKinematic;
        public RigidbodyInterpolation interpolation;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AnimationState
    {
        public float length, speed = 1;
    }

    /// <summary>Clips with a length; playing one prints it.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;

        public AnimationState this[string clip] => states[clip];
        public void AddClip(string clip, float length) => states[clip] = new AnimationState { length = length };

        public void Play(string clip)
        {
            playing = clip;
            Debug.Log(name + " plays " + clip);
        }

        /// <summary>
        /// Switches at once and ignores fadeLength, unlike Unity, which blends over that time.
        /// </summary>
        public void CrossFade(string clip, float fadeLength) => Play(clip);
    }

    public enum AudioRolloffMode { Logarithmic, Linear }

    /// <summary>Plays nothing: a one-shot prints its clip, and PlayDelayed counts real time.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool playOnAwake = true, loop;
        public AudioRolloffMode rolloffMode;
        double playingFrom = double.MaxValue;

        /// <summary>
        /// Once true, stays true until Stop, whatever the clip's length or loop flag, unlike Unity,
        /// where a clip that does not loop stops playing at its end.
        /// </summary>
        public bool isPlaying => Host.realTime >= playingFrom;
        public void PlayOneShot(AudioClip oneShot) => Debug.Log(name + " sound " + oneShot?.name);
        public void PlayDelayed(float delay) => playingFrom = Host.realTime + delay;
        public void Stop() => playingFrom = double.MaxValue;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes load through Application.LoadLevel; the scripts only import this namespace.</summary>
    public static class SceneManager { }
}
