// A stand-in for the Unity engine: only the members that src/ calls, with a scene and its frame
// loop (Scene). What a person would see or hear is one console line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject from = original as GameObject ?? ((Component) original).gameObject;
            GameObject copy = new GameObject(from.name + "(Clone)");
            copy.tag = from.tag;
            foreach (Component component in from.components.Skip(1)) {
                Component clone = (Component) component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original == from ? copy : copy.components[from.components.IndexOf((Component) original)];
        }

        /// <summary>
        /// Removes a GameObject from the scene at once and does nothing for a component; Unity
        /// destroys either kind, and only after the current frame's updates.
        /// </summary>
        public static void Destroy(Object obj) { Scene.objects.Remove(obj as GameObject); }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            Scene.objects.Add(this);
        }

        public Transform transform { get { return (Transform) components[0]; } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return (T) components.FirstOrDefault(component => component is T); }
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

        public Component GetComponent(Type type) { return gameObject.components.FirstOrDefault(type.IsInstanceOfType); }
    }

    public class Transform : Component {
        /// <summary>
        /// A field here, so one coordinate can be set in place, as in transform.position.z = 7;
        /// Unity's position is a property, and that line does not compile there.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        public Vector3 TransformDirection(Vector3 direction) {
            Quaternion turned = rotation * new Quaternion(direction.x, direction.y, direction.z, 0)
                * new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
            return new Vector3(turned.x, turned.y, turned.z);
        }

        // Degrees in 0..360, turned z first, then x, then y.
        public Vector3 eulerAngles {
            get {
                Quaternion q = rotation;
                return new Vector3(Degrees(Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1))),
                    Degrees(Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y))),
                    Degrees(Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z))));
            }
            set {
                rotation = new Quaternion(0, 0, 0, 1);
                Rotate(value.x, value.y, value.z);
            }
        }

        static float Degrees(double radians) { return (float) ((radians * 180 / Math.PI + 360) % 360); }

        // Degrees about the local axes, z first, then x, then y.
        public void Rotate(float xAngle, float yAngle, float zAngle) {
            rotation = rotation * Turn(0, 1, 0, yAngle) * Turn(1, 0, 0, xAngle) * Turn(0, 0, 1, zAngle);
        }

        static Quaternion Turn(float x, float y, float z, float degrees) {
            double half = degrees * Math.PI / 360;
            float sin = (float) Math.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, (float) Math.Cos(half));
        }
    }

    public class MonoBehaviour : Component { public void StartCoroutine(IEnumerator routine) { Scene.Resume(routine); } }

    public class Collider : Component { public float radius = 0.5f; } // a sphere around its object

    public class CharacterController : Collider {
        /// <summary>
        /// Changes only when set by hand, as Move just adds the motion; Unity's Move stops at
        /// colliders and sets isGrounded from the ground it touched.
        /// </summary>
        public bool isGrounded;
        public void Move(Vector3 motion) { transform.position += motion; }
    }

    public class Rigidbody : Component {
        public Vector3 velocity;
        public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; } // a mass of 1
    }

    public class AudioClip : Object { }

    public class AudioSource : Component {
        public void PlayOneShot(AudioClip clip) { Console.WriteLine(gameObject.name + " plays " + clip.name); }
    }

    public class Animation : Component {
        public void Play(string animation) { Console.WriteLine(gameObject.name + " plays animation " + animation); }
    }

    public class ParticleEmitter : Component { }

    public class Collision { public GameObject gameObject; }

    public struct RaycastHit { public Collider collider; }

    public static class Physics {
        // The nearest collider that the ray meets within maxDistance; one that holds the origin is
        // not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
            hitInfo = new RaycastHit();
            direction = direction * (1 / (float) Math.Sqrt(Dot(direction, direction)));
            foreach (Collider collider in Scene.objects.SelectMany(gameObject => gameObject.components).OfType<Collider>()) {
                Vector3 toCentre = collider.transform.position + -origin;
                float along = Dot(toCentre, direction), squared = Dot(toCentre, toCentre);
                float inside = collider.radius * collider.radius - squared + along * along;
                float distance = along - (float) Math.Sqrt(inside);
                if (squared > collider.radius * collider.radius && inside >= 0 && distance >= 0 && distance <= maxDistance) {
                    maxDistance = distance;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }

        static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
    }

    public struct Vector3 {
        public float x, y, z;
        public static Vector3 up = new Vector3(0, 1, 0);
        public static Vector3 zero;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }

    public struct Color {
        public float r, g, b, a;
        public static Color blue = new Color { b = 1, a = 1 };
        public static Color green = new Color { g = 1, a = 1 };
        public override string ToString() { return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
    }

    public class WaitForSeconds {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time { public static float deltaTime; }

    public static class Input {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<string> buttons = new HashSet<string>();
        internal static HashSet<string> lastFrame = new HashSet<string>();

        /// <summary>
        /// An axis or button that was never set reads as 0 or up here; Unity throws for a name
        /// missing from its input settings.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }

        public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return lastFrame.Contains(buttonName) && !buttons.Contains(buttonName); }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { Console.WriteLine("DrawRay " + start + " " + dir + " " + color); }
    }

    public static class Mathf { public static int Abs(int value) { return Math.Abs(value); } }

    public static class Random {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    // Unity's part at run time: the objects of the scene and the frame loop. A prefab is a
    // GameObject kept out of the scene.
    public static class Scene {
        public static List<GameObject> objects = new List<GameObject>();
        static float time;
        static Dictionary<IEnumerator, float> waiting = new Dictionary<IEnumerator, float>();

        public static GameObject Prefab(string name) {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        internal static void Resume(IEnumerator routine) {
            if (routine.MoveNext()) {
                waiting[routine] = time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
        }

        public static void Frame(float deltaTime) {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (MonoBehaviour behaviour in objects.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList()) {
                // Only a public method named Update is found, and Awake, Start and other messages
                // are never sent; Unity calls them whatever their access.
                behaviour.GetType().GetMethod("Update")?.Invoke(behaviour, null);
            }
            foreach (IEnumerator routine in waiting.Where(pair => pair.Value <= time).Select(pair => pair.Key).ToList()) {
                waiting.Remove(routine);
                Resume(routine);
            }
            foreach (GameObject gameObject in objects) {
                Rigidbody body = gameObject.GetComponent<Rigidbody>();
                if (body != null) {
                    // Gravity is the only physics: bodies pass through colliders, no collision or
                    // trigger message is sent, and the step comes once a frame, where Unity steps
                    // at a fixed rate.
                    body.velocity += new Vector3(0, -9.81f, 0) * deltaTime;
                    gameObject.transform.position += body.velocity * deltaTime;
                }
            }
            Input.lastFrame = new HashSet<string>(Input.buttons);
        }
    }
}
