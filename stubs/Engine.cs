// A plain stand-in for the engine (Unity): shaders, materials, lights, cameras, colliders, animation, audio, meshes,
// time, resources and the attributes that the scripts carry. There is no renderer: what a renderer would read is kept
// in plain state (shader globals, material properties, light and mesh values) for the host to read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {
    // Values by property id, as shader globals and material properties hold them.
    class Properties : Dictionary<int, object> {
        public void Set(int id, object value) => this[id] = value;
        public T Get<T>(int id) => TryGetValue(id, out var value) ? (T)value : default;
    }

    public class Shader : Object {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        internal static readonly Properties globals = new Properties();

        public static int PropertyToID(string name) {
            if (!ids.TryGetValue(name, out int id)) {
                ids[name] = id = ids.Count + 1;
            }
            return id;
        }

        public static void SetGlobalFloat(string name, float value) => globals.Set(PropertyToID(name), value);
        public static void SetGlobalInt(string name, int value) => globals.Set(PropertyToID(name), value);
        public static void SetGlobalColor(string name, Color value) => globals.Set(PropertyToID(name), value);
        public static void SetGlobalVector(string name, Vector4 value) => globals.Set(PropertyToID(name), value);
        public static void SetGlobalVector(int nameID, Vector4 value) => globals.Set(nameID, value);

        public static float GetGlobalFloat(string name) => globals.Get<float>(PropertyToID(name));
        public static int GetGlobalInt(string name) => globals.Get<int>(PropertyToID(name));
        public static Color GetGlobalColor(string name) => globals.Get<Color>(PropertyToID(name));
        public static Vector4 GetGlobalVector(string name) => globals.Get<Vector4>(PropertyToID(name));
    }

    public class Material : Object {
        readonly Properties properties = new Properties();

        public Material() { }

        public Material(Material source) {
            name = source.name;
            foreach (var pair in source.properties) {
                properties.Set(pair.Key, pair.Value);
            }
        }

        public void SetColor(string name, Color value) => properties.Set(Shader.PropertyToID(name), value);
        public void SetFloat(string name, float value) => properties.Set(Shader.PropertyToID(name), value);
        public void SetFloat(int nameID, float value) => properties.Set(nameID, value);
        public void SetVector(int nameID, Vector4 value) => properties.Set(nameID, value);

        public Color GetColor(string name) => properties.Get<Color>(Shader.PropertyToID(name));
        public float GetFloat(string name) => properties.Get<float>(Shader.PropertyToID(name));
        public Vector4 GetVector(string name) => properties.Get<Vector4>(Shader.PropertyToID(name));
    }

    public class Texture2D : Object { }

    public enum LightType { Spot, Directional, Point }

    public enum LightShadows { None, Hard, Soft }

    public class Light : Behaviour {
        public LightType type { get; set; } = LightType.Point;
        public float intensity { get; set; } = 1;
        public Color color { get; set; } = Color.white;
        public LightShadows shadows { get; set; }

        // Every object is on the one default layer here, so the layer selects nothing.
        public static Light[] GetLights(LightType type, int layer) {
            return GameObject.ActiveComponents<Light>().Where(l => l.type == type).ToArray();
        }
    }

    public class Camera : Behaviour {
        public static Camera main => GameObject.ActiveComponents<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
    }

    public class Collider : Component { }

    public class SphereCollider : Collider {
        public float radius { get; set; } = 0.5f;
    }

    public class SkinnedMeshRenderer : Component {
        Material[] materialsInUse = new Material[0];
        bool ownCopies;

        public Material[] sharedMaterials {
            get => (Material[])materialsInUse.Clone();
            set => materialsInUse = (Material[])value.Clone();
        }

        // The first call swaps the shared materials for copies that only this renderer uses.
        public Material[] materials {
            // There is no setter, unlike Unity, where materials can also be assigned.
            get {
                if (!ownCopies) {
                    ownCopies = true;
                    materialsInUse = materialsInUse.Select(m => new Material(m)).ToArray();
                }
                return sharedMaterials;
            }
        }
    }

    public class Mesh : Object {
        readonly Dictionary<int, List<Vector3>> uvs = new Dictionary<int, List<Vector3>>();
        Vector3[] vertexArray = new Vector3[0], normalArray = new Vector3[0];
        Vector4[] tangentArray = new Vector4[0];

        public Vector3[] vertices { get => (Vector3[])vertexArray.Clone(); set => vertexArray = (Vector3[])value.Clone(); }
        public Vector3[] normals { get => (Vector3[])normalArray.Clone(); set => normalArray = (Vector3[])value.Clone(); }
        public Vector4[] tangents { get => (Vector4[])tangentArray.Clone(); set => tangentArray = (Vector4[])value.Clone(); }

        public void SetUVs(int channel, List<Vector3> uvs) => this.uvs[channel] = new List<Vector3>(uvs);
        public void SetNormals(List<Vector3> inNormals) => normalArray = inNormals.ToArray();
        public void SetTangents(List<Vector4> inTangents) => tangentArray = inTangents.ToArray();

        public void GetUVs(int channel, List<Vector3> uvs) {
            uvs.Clear();
            if (this.uvs.TryGetValue(channel, out var stored)) {
                uvs.AddRange(stored);
            }
        }
    }

    public class ParticleSystem : Component {
        public class MainModule {
            public float duration = 5;
            public float startLifetimeMultiplier = 5;
        }

        public MainModule main { get; } = new MainModule();
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationClip : Object { }

    public class Animation : Behaviour {
        public WrapMode wrapMode { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// The clip name is ignored and true always comes back, unlike Unity, whose Animation.Play
        /// returns false when there is no such clip to play.
        /// </summary>
        public bool Play(string animation) => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour {
        public float speed { get; set; } = 1;
        public string playedState { get; private set; }

        /// <summary>
        /// Only the state name is recorded and nothing plays, unlike Unity's Animator.Play, which
        /// switches to that state.
        /// </summary>
        public void Play(string stateName) => playedState = stateName;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// The host advances this by each frame's deltaTime, unlike Unity, where it moves in steps
        /// of the fixed timestep.
        /// </summary>
        public static float fixedTime { get; internal set; }
    }

    public static class Application {
        // Set by the host: false stands for the editor outside play mode.
        public static bool isPlaying { get; set; } = true;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    // There is no renderer here, so gizmos draw nothing.
    public static class Gizmos {
        public static Color color { get; set; }

        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class Resources {
        static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };

        // Reads the asset from Resources/<path>.json beside the running program; null when there is none.
        public static Object Load(string path, Type systemTypeInstance) {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) {
                return null;
            }
            var asset = (ScriptableObject)JsonSerializer.Deserialize(File.ReadAllText(file), systemTypeInstance, fields);
            asset.name = path;
            return ScriptableObject.Init(asset);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }

    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class DisallowMultipleComponent : Attribute { }
    public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }

    public sealed class RangeAttribute : Attribute {
        public RangeAttribute(float min, float max) { }
    }

    public sealed class HeaderAttribute : Attribute {
        public HeaderAttribute(string header) { }
    }

    public sealed class TooltipAttribute : Attribute {
        public TooltipAttribute(string tooltip) { }
    }

    public sealed class ColorUsageAttribute : Attribute {
        public ColorUsageAttribute(bool showAlpha, bool hdr) { }
    }

    public sealed class CreateAssetMenuAttribute : Attribute {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}

namespace UnityEngine.Events {
    public class UnityEvent { }
}

namespace UnityEngine.SceneManagement {
    public struct Scene { }

    public static class SceneManager {
        // The objects of the scene that is left are destroyed; those kept by DontDestroyOnLoad stay.
        public static void LoadScene(string sceneName) {
            // The scene name is ignored and nothing is loaded, unlike Unity, which loads that
            // scene on the next frame. Here the old objects are destroyed at once rather than at
            // the load.
            foreach (var go in GameObject.all.Where(go => !go.kept).ToArray()) {
                Object.Destroy(go);
            }
        }
    }
}
