// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that the
// game's scripts call, plain. Nothing is drawn or heard: sounds, OpenURL and logs print a line, and
// every collider is a sphere round its object's position. Engine.cs holds the scene and the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies the object with its children and components into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.roots.Add(copy);
            Engine.Activated(copy, true);
            return copy;
        }

        public static void Destroy(GameObject obj, float t) { Engine.Destroy(obj, t); }

        /// <summary>The components of type T on the scene's active objects, in hierarchy order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.Objects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        /// <summary>Active itself, under active parents, in the scene.</summary>
        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null ? Engine.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Engine.Activated(this, !was);
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            // Unity treats a name containing '/' as a path through the hierarchy. This stub only
            // compares whole names, so such a name is never found.
            return Engine.Objects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity sends Awake, and OnEnable if the object is active, as soon as a script is
            // added. This stub sends nothing here; messages come from a scene load or a later
            // SetActive.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Calls the named method on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) Engine.Send(script, methodName, value);
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            foreach (Component component in components) copy.components.Add(component.CopyTo(copy));
            foreach (Transform child in transform.children) child.gameObject.Copy().transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield now, and on from there in later frames.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>Positions follow the parent; rotations are each object's own.</summary>
    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // Unity applies the parent's rotation and scale. This stub only adds the local
            // positions up the chain, so turning the camera does not move its children.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public Transform Find(string name) { return children.FirstOrDefault(child => child.gameObject.name == name); }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Unity moves the transform out of its old parent's children, or out of the roots, and
        /// accepts null as "no parent". This stub only appends, and throws on null.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static readonly Vector3 forward = new Vector3(0, 0, 1), up = new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public float sqrMagnitude => Dot(this, this);
        /// <summary>
        /// Unity returns the zero vector for a zero or tiny vector. This stub divides by zero and
        /// gives NaN components.
        /// </summary>
        public Vector3 normalized => this * (1 / MathF.Sqrt(sqrMagnitude));
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 axis = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(axis, v) * 2;
            return v + t * q.w + Vector3.Cross(axis, t);
        }

        /// <summary>The shortest rotation that turns fromDirection into toDirection.</summary>
        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            Vector3 a = fromDirection.normalized, b = toDirection.normalized;
            float dot = Vector3.Dot(a, b);
            if (dot < -0.9999f)
            {
                Vector3 side = Vector3.Cross(a, new Vector3(1, 0, 0));
                if (side.sqrMagnitude < 0.01f) side = Vector3.Cross(a, Vector3.up);
                side = side.normalized;
                return new Quaternion(side.x, side.y, side.z, 0);
            }
            Vector3 c = Vector3.Cross(a, b);
            float n = MathF.Sqrt(c.sqrMagnitude + (1 + dot) * (1 + dot));
            return new Quaternion(c.x / n, c.y / n, c.z / n, (1 + dot) / n);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public struct Color
    {
        public static readonly Color green, cyan;
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Floor(float f) { return MathF.Floor(f); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Every collider is a sphere of this radius round its object's position.</summary>
    public class Collider : Behaviour
    {
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider { }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
        }

        /// <summary>The nearest enabled collider of an active object on the ray; one that holds the
        /// origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            foreach (Collider c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
            {
                Vector3 toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, d), r2 = c.radius * c.radius;
                float miss2 = toCentre.sqrMagnitude - along * along;
                if (toCentre.sqrMagnitude <= r2 || along <= 0 || miss2 > r2) continue;
                float distance = along - MathF.Sqrt(r2 - miss2);
                if (distance > maxDistance || (hitInfo.collider != null && distance >= hitInfo.distance)) continue;
                Vector3 point = origin + d * distance;
                hitInfo = new RaycastHit { point = point, normal = (point - c.transform.position).normalized, distance = distance, collider = c };
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");

        /// <summary>Only the screen centre is aimed at: the ray goes along the camera's forward.</summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public class Material : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Skybox : Behaviour
    {
        public Material material;
    }

    public class LineRenderer : Behaviour
    {
        /// <summary>
        /// This stub ignores SetPosition, whereas Unity moves the line's vertex.
        /// </summary>
        public void SetPosition(int index, Vector3 position) { }
    }

    /// <summary>Only declared by the scripts.</summary>
    public class Animator : Behaviour { }

    public class Animation : Behaviour
    {
        string playing;
        public void Play(string animation) { playing = animation; }
        public bool IsPlaying(string animation) { return playing == animation; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("sound: " + clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("sound stopped: " + clip.name);
        }

        public void PlayOneShot(AudioClip sound) { Debug.Log("sound: " + sound.name); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        /// <summary>Nothing is written to disk: the values last for the run.</summary>
        public static void Save() { }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Set by the host or a test.</summary>
        public static NetworkReachability internetReachability;
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
    }
}
