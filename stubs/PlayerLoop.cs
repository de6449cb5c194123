// A plain stand-in for the engine (Unity): the host's part, which runs the scripts' frames as the engine would.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class PlayerLoop {
        internal static readonly List<(Object target, float time)> pending = new List<(Object, float)>();
        static bool loaded;

        // One frame: the start-up methods on the first call, then Start, FixedUpdate and Update of each enabled script
        // on an active object (only [ExecuteInEditMode] ones outside play mode), then the delayed Destroy calls due.
        public static void Frame(float deltaTime) {
            if (!loaded) {
                loaded = true;
                var scripts = Assembly.Load("Assembly-CSharp");
                foreach (var method in scripts.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))) {
                    if (method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))) {
                        method.Invoke(null, null);
                    }
                }
            }
            Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
            Time.fixedTime += deltaTime;

            var running = GameObject.all.SelectMany(go => go.components).OfType<MonoBehaviour>()
                .Where(b => Application.isPlaying || b.GetType().IsDefined(typeof(ExecuteInEditMode))).ToArray();
            bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeSelf;
            foreach (var b in running.Where(b => !b.started)) {
                if (Runs(b)) {
                    b.started = true;
                    Object.Message(b, "Start");
                }
            }
            foreach (var message in new[] { "FixedUpdate", "Update" }) {
                foreach (var b in running) {
                    if (Runs(b) && b.started) {
                        Object.Message(b, message);
                    }
                }
            }
            foreach (var due in pending.Where(p => p.time <= Time.fixedTime).ToArray()) {
                pending.Remove(due);
                Object.Destroy(due.target);
            }
        }

        // Starts the player anew, as leaving and entering play mode does: no objects, no shader globals, time at 0,
        // and the next Frame runs the start-up methods again.
        public static void Reset() {
            foreach (var go in GameObject.all.ToArray()) {
                Object.Destroy(go);
            }
            pending.Clear();
            Shader.globals.Clear();
            Time.fixedTime = 0;
            Application.isPlaying = true;
            loaded = false;
        }
    }
}
