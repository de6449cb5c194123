// A plain stand-in for the engine (Unity): objects, components and game objects, with the engine's lifecycle calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        internal bool destroyed;

        public string name { get; set; }

        static bool Alive(Object o) => o is not null && !o.destroyed;

        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) {
            if (!Alive(obj)) {
                return;
            }
            // The object is marked dead at once, and no OnDisable or OnDestroy is sent. Unity
            // sends both and finishes the destruction after the current Update loop.
            obj.destroyed = true;
            if (obj is GameObject go) {
                GameObject.all.Remove(go);
                foreach (var c in go.components) {
                    c.destroyed = true;
                }
            } else if (obj is Component c) {
                c.gameObject.components.Remove(c);
            }
        }

        public static void Destroy(Object obj, float t) {
            PlayerLoop.pending.Add((obj, Time.fixedTime + t));
        }

        public static void DontDestroyOnLoad(Object target) {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object {
            return GameObject.ActiveComponents<T>().FirstOrDefault();
        }

        // Calls a script's message method (Awake, Update, OnTriggerEnter...), as the engine does, whatever its access.
        internal static void Message(object target, string method, object value = null) {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // An exception from the script reaches the caller, unlike Unity, which logs it and
            // carries on with the frame.
            m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class Component : Object {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool TryGetComponent<T>(out T component) {
            component = GetComponent<T>();
            return component != null;
        }
    }

    public class Behaviour : Component {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;
    }

    public class ScriptableObject : Object {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type) => Init((ScriptableObject)Activator.CreateInstance(type));

        internal static ScriptableObject Init(ScriptableObject asset) {
            Message(asset, "Awake");
            Message(asset, "OnEnable");
            return asset;
        }
    }

    public sealed class GameObject : Object {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public Transform transform { get; }
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type) {
            foreach (var required in type.GetCustomAttributes<RequireComponent>()) {
                if (GetComponent(required.type) == null) {
                    AddComponent(required.type);
                }
            }
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeSelf) {
                Wake(component);
            }
            return component;
        }

        static void Wake(Component component) {
            if (!component.awoken) {
                component.awoken = true;
                Message(component, "Awake");
            }
            if (component && (component as Behaviour)?.enabled == true) {
                Message(component, "OnEnable");
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public void SetActive(bool value) {
            bool wasActive = activeSelf;
            // Deactivating sends no OnDisable to the components, unlike Unity.
            activeSelf = value;
            if (value && !wasActive) {
                foreach (var component in components.ToArray()) {
                    Wake(component);
                }
            }
        }

        internal static IEnumerable<T> ActiveComponents<T>() {
            return all.Where(go => go.activeSelf).SelectMany(go => go.components).OfType<T>();
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return all.FirstOrDefault(go => go.activeSelf && go.tag == tag);
        }

        public void SendMessage(string methodName, object value) {
            foreach (var script in components.OfType<MonoBehaviour>().ToArray()) {
                Message(script, methodName, value);
            }
        }
    }

    public class Transform : Component {
        Vector3 right = new Vector3(1, 0, 0);

        public Vector3 position { get; set; }
        public Vector3 forward { get; private set; } = new Vector3(0, 0, 1);
        public Vector3 up { get; private set; } = Vector3.up;

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) {
            if (relativeTo == Space.World) {
                right = Turn(eulers, right);
                up = Turn(eulers, up);
                forward = Turn(eulers, forward);
            } else {
                var (r, u, f) = (right, up, forward);
                Vector3 Local(Vector3 v) => r * v.x + u * v.y + f * v.z;
                right = Local(Turn(eulers, new Vector3(1, 0, 0)));
                up = Local(Turn(eulers, Vector3.up));
                forward = Local(Turn(eulers, new Vector3(0, 0, 1)));
            }
        }

        // Turns v by Euler angles in degrees: about z, then x, then y, as the engine does.
        static Vector3 Turn(Vector3 eulers, Vector3 v) {
            float rad = Mathf.PI / 180;
            float cx = MathF.Cos(eulers.x * rad), sx = MathF.Sin(eulers.x * rad);
            float cy = MathF.Cos(eulers.y * rad), sy = MathF.Sin(eulers.y * rad);
            float cz = MathF.Cos(eulers.z * rad), sz = MathF.Sin(eulers.z * rad);
            v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
            v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
            return new Vector3(v.x * cy + v.z * sy, v.y, v.z * cy - v.x * sy);
        }
    }

    public enum Space { World, Self }
}
