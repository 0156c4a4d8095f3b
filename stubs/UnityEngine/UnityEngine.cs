// A plain stand-in for the UnityEngine members that MovingAICar calls, plus the few that the host's
// part (the example and the tests) needs to set a scene up and run it. It is not Unity: there is no
// renderer, no physics simulation and no sound output.
// The world is flat: a Transform turns about the vertical axis only (eulerAngles.y in degrees; at 0
// forward is +z and right is +x, at 90 forward is +x). The other two angles are kept but not applied.
// A child does not follow its parent: local position and rotation are the world ones.
// Rays hit axis-aligned boxes of Collider.size around their objects; wheels are never hit.
// Engine.Tick runs one frame; Engine.Clear empties the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string ownName;
        internal bool destroyed;

        public virtual string name
        {
            get { return ownName; }
            set { ownName = value; }
        }

        public static implicit operator bool(Object obj)
        {
            return obj is not null && !obj.destroyed;
        }

        public static void Destroy(Object obj)
        {
            // Marks the object destroyed at once, so it tests false and drops out of the scene's
            // lookups in the same frame; Unity's Destroy takes effect only after the current
            // frame's update loop.
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here, and CompareTag just compares strings; Unity throws
        /// when a tag that is not defined in its tag manager is assigned.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault(c => c);
        }

        // Calls the method of that name, private ones included, on each component.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToList())
            {
                if (component)
                {
                    // A component without the method is skipped silently; Unity's SendMessage by
                    // default reports an error when no component receives the message.
                    Engine.Call(component, methodName, value);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        private Transform parent;
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return eulerAngles; }
            set { eulerAngles = value; }
        }

        public Vector3 forward
        {
            get
            {
                double angle = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)Math.Sin(angle), 0, (float)Math.Cos(angle));
            }
        }

        public Vector3 right
        {
            get
            {
                double angle = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)Math.Cos(angle), 0, (float)-Math.Sin(angle));
            }
        }

        public Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 offset = point - position;
            return new Vector3(Vector3.Dot(offset, right), offset.y, Vector3.Dot(offset, forward));
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public Vector3 normalized
        {
            get { Vector3 copy = this; copy.Normalize(); return copy; }
        }

        public void Normalize()
        {
            float length = magnitude;
            this = length > 1e-5f ? (1 / length) * this : zero;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        internal static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(float d, Vector3 a)
        {
            return new Vector3(d * a.x, d * a.y, d * a.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return d * a;
        }
    }

    public enum RigidbodyInterpolation { None, Interpolate }

    // No physics is simulated: nothing moves a body by itself.
    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
        public RigidbodyInterpolation interpolation;
        public float drag;
        public float mass = 1;
        public bool isKinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;

        public void Sleep()
        {
        }

        public void AddForce(Vector3 force)
        {
        }
    }

    // An axis-aligned box of size around its object's position, which is what rays hit.
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class WheelCollider : Collider
    {
        public float steerAngle;
        public float motorTorque;
        public float radius;
        public float mass;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>
        /// Every box is tested whatever its object's layer; Unity's Raycast without a layer mask
        /// skips the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            direction.Normalize();
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            bool found = false;
            foreach (Collider box in Engine.Components().OfType<Collider>())
            {
                if (!box || !box.enabled || box is WheelCollider)
                {
                    continue;
                }
                float? entry = Entry(origin, direction, box.transform.position, box.size);
                if (entry.HasValue && entry.Value <= nearest)
                {
                    nearest = entry.Value;
                    hitInfo.transform = box.transform;
                    found = true;
                }
            }
            return found;
        }

        // The distance at which the ray enters the box, or null when it misses or starts inside.
        private static float? Entry(Vector3 origin, Vector3 direction, Vector3 center, Vector3 size)
        {
            float[] o = { origin.x, origin.y, origin.z };
            float[] d = { direction.x, direction.y, direction.z };
            float[] c = { center.x, center.y, center.z };
            float[] h = { size.x / 2, size.y / 2, size.z / 2 };
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float low = c[axis] - h[axis], high = c[axis] + h[axis];
                if (Math.Abs(d[axis]) < 1e-6f)
                {
                    if (o[axis] < low || o[axis] > high)
                    {
                        return null;
                    }
                    continue;
                }
                float t1 = (low - o[axis]) / d[axis], t2 = (high - o[axis]) / d[axis];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            if (enter > exit || enter <= 0)
            {
                return null;
            }
            return enter;
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
        }
    }

    public class Collision
    {
        public Transform transform;
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// A plain field: reading it returns the stored Material itself, whereas Unity's
        /// Renderer.material hands back an instance of its own the first time it is read.
        /// </summary>
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Light : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float dopplerLevel;
        public float volume;
        public float maxDistance;
        public float minDistance;
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }
    }

    public class WaitForSeconds
    {
        /// <summary>
        /// The delay is discarded and nothing here runs coroutines, unlike Unity, where a coroutine
        /// yielding this resumes after that many scaled seconds.
        /// </summary>
        public WaitForSeconds(float seconds)
        {
        }
    }

    public struct Color
    {
        public static Color red
        {
            // Gives a default Color, which here carries no channels at all, unlike Unity's red of
            // (1, 0, 0, 1).
            get { return new Color(); }
        }
    }

    public enum KeyCode { None, Space }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        // There is no renderer: nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 direction, Color color)
        {
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        // The upper bound is excluded.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Only a field: setting it changes neither the frame loop nor when invokes fall due,
        /// whereas in Unity it scales the time that drives Invoke and Time.deltaTime.
        /// </summary>
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        // For the host: the key counts as pressed during the next frame only.
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }
    }

    // The frame loop, for the host.
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float rate;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static float time;

        // Runs one frame: Start to each MonoBehaviour not yet started, then each invoke now due,
        // then LateUpdate to each, then time moves on by deltaTime.
        public static void Tick(float deltaTime)
        {
            Input.down = new HashSet<KeyCode>(Input.pressed);
            Input.pressed.Clear();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            foreach (Invocation invocation in invokes.Where(i => i.due <= time).ToList())
            {
                if (!invokes.Contains(invocation))
                {
                    continue;
                }
                if (invocation.rate > 0)
                {
                    invocation.due += invocation.rate;
                }
                else
                {
                    invokes.Remove(invocation);
                }
                if (invocation.target)
                {
                    Call(invocation.target, invocation.method, null);
                }
            }
            // Update and FixedUpdate are never called by this loop, unlike Unity's, which calls
            // Update each frame and FixedUpdate at the physics rate.
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Call(behaviour, "LateUpdate", null);
            }
            Input.down.Clear();
            time += deltaTime;
        }

        // Empties the scene, as loading a new scene does.
        public static void Clear()
        {
            scene.Clear();
            invokes.Clear();
            Input.pressed.Clear();
            Input.down.Clear();
            time = 0;
        }

        // The components of every object in the scene that is not destroyed.
        internal static IEnumerable<Component> Components()
        {
            return scene.Where(o => o).SelectMany(o => o.components);
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return Components().OfType<MonoBehaviour>().Where(b => b && b.enabled).ToList();
        }

        internal static void Call(object target, string methodName, object value)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }
    }
}
