// Stand-in for the game engine's scene, components and frame loop: a plain replacement that lets the
// scripts of src/ run on this machine. It renders nothing; only the members that the scripts call are here,
// plus Engine, the host's part: a fresh scene, a tap and one frame.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            scene.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        // The object's own axes in world space; Rotate turns them, Translate moves along them.
        Vector3 right = new Vector3(1, 0, 0), up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1);

        // Angles in degrees, read back in [0, 360) from the axes, as the engine applies them: z, then x, then y.
        public Vector3 eulerAngles => new Vector3(
            Degrees(MathF.Asin(Math.Clamp(-forward.y, -1f, 1f))),
            Degrees(MathF.Atan2(forward.x, forward.z)),
            Degrees(MathF.Atan2(right.y, up.y)));

        public void Translate(float x, float y, float z) => position = position + Own(new Vector3(x, y, z));

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Vector3 r = Own(Turn(new Vector3(1, 0, 0), xAngle, yAngle, zAngle));
            Vector3 u = Own(Turn(new Vector3(0, 1, 0), xAngle, yAngle, zAngle));
            forward = Own(Turn(new Vector3(0, 0, 1), xAngle, yAngle, zAngle));
            right = r;
            up = u;
        }

        Vector3 Own(Vector3 v) => right * v.x + up * v.y + forward * v.z;

        static Vector3 Turn(Vector3 v, float x, float y, float z)
        {
            float a = z * MathF.PI / 180, b = x * MathF.PI / 180, c = y * MathF.PI / 180;
            v = new Vector3(v.x * MathF.Cos(a) - v.y * MathF.Sin(a), v.x * MathF.Sin(a) + v.y * MathF.Cos(a), v.z);
            v = new Vector3(v.x, v.y * MathF.Cos(b) - v.z * MathF.Sin(b), v.y * MathF.Sin(b) + v.z * MathF.Cos(b));
            return new Vector3(v.x * MathF.Cos(c) + v.z * MathF.Sin(c), v.y, v.z * MathF.Cos(c) - v.x * MathF.Sin(c));
        }

        static float Degrees(float radians) => ((radians * 180 / MathF.PI) % 360 + 360) % 360;
    }

    public enum CameraClearFlags { Skybox, SolidColor }

    public class Camera : Component
    {
        public CameraClearFlags clearFlags;
        public Color backgroundColor;

        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // No renderer: a plain mapping that puts the camera's own position at the viewport's centre.
        public Vector3 WorldToViewportPoint(Vector3 position) => position - transform.position + new Vector3(0.5f, 0.5f, 0);
    }

    public class Material
    {
        public string name;
        public Material(string name) => this.name = name;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        // No sound device: playing only marks the source.
        public void Play() => isPlaying = true;
    }

    // The host's part of the engine: the scene's lifetime, the tap and the frame loop.
    public static class Engine
    {
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> waiting = new();
        static double now;

        public static void NewScene()
        {
            GameObject.scene.Clear();
            waiting.Clear();
            now = 0;
            Time.time = 0;
            Input.tapped = false;
        }

        public static void Tap() => Input.tapped = true;

        public static void Frame()
        {
            Time.deltaTime = Time.smoothDeltaTime = Time.timeScale / 60f;
            now += Time.deltaTime;
            Time.time = (float)now;
            foreach (var script in Scripts().Where(s => !s.started).ToList())
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in Scripts())
                Call(script, "Update");
            foreach (var wait in waiting.Where(w => w.due <= Time.time && w.owner.gameObject.activeSelf).ToList())
            {
                waiting.Remove(wait);
                Resume(wait.owner, wait.routine);
            }
            foreach (var script in Scripts())
                Call(script, "LateUpdate");
            Input.tapped = false;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((owner, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
        }

        static List<MonoBehaviour> Scripts() => GameObject.scene.Where(o => o.activeSelf)
            .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Call(MonoBehaviour script, string name) =>
            script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(script, null);
    }
}

namespace UnityEngine.SceneManagement
{
    // Nothing of it is called by the scripts.
    public static class SceneManager { }
}

namespace UnityEngine.UI
{
    // Nothing of it is called by the scripts.
    public class Button { }
}
