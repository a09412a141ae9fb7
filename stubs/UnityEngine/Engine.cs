// Part of a plain stand-in for the engine API that the scripts call, written for this project;
// this is not the engine itself. The frame loop that a host drives, with time, input, the screen,
// the loaded level and saved preferences.

using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    /// <summary>
    /// What the host calls: it loads a scene built in code, makes prefabs and runs frames. A frame
    /// runs Start where due, FixedUpdate, the click, Update, the coroutines, LateUpdate and then the
    /// deferred destroys. Only active objects and enabled behaviours get messages; an exception in a
    /// message is kept in errors and the frame goes on, as in the engine.
    /// </summary>
    public static class Engine {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
        static bool loading;

        public static readonly List<System.Exception> errors = new List<System.Exception>();

        // Replaces the scene with the objects that build makes; those kept by DontDestroyOnLoad
        // stay. Awake runs once everything is built, as when a scene file is loaded.
        public static void LoadScene(System.Action build) {
            foreach (GameObject go in objects.ToArray()) {
                if (!go.transform.Root().gameObject.persistent) {
                    Kill(go);
                }
            }
            pendingDestroy.Clear();
            loading = true;
            try {
                build();
            }
            finally {
                loading = false;
            }
            foreach (GameObject go in objects.ToArray()) {
                if (go.transform.parent == null) {
                    Wake(go);
                }
            }
        }

        // A prefab is no part of the scene: it gets no messages and no search finds it.
        public static GameObject CreatePrefab(string name, params System.Type[] components) {
            bool wasLoading = loading;
            loading = true;
            GameObject go = new GameObject(name, components);
            go.prefab = true;
            loading = wasLoading;
            return go;
        }

        public static void Frame(float deltaTime) {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            List<Behaviour> live = Live();
            foreach (Behaviour b in live) {
                if (!b.started && IsLive(b)) {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            // FixedUpdate runs exactly once per Frame call here, whatever deltaTime and
            // Time.fixedDeltaTime are. Unity instead runs it zero or more times per frame to keep
            // a fixed step.
            Broadcast(live, "FixedUpdate");
            if (Input.GetMouseButtonDown(0) && Camera.main != null) {
                RaycastHit hit;
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {
                    hit.collider.gameObject.SendMessage("OnMouseDown");
                }
            }
            Broadcast(live, "Update");
            foreach (Coroutine c in coroutines.ToArray()) {
                if (!c.done && (c.owner == null || !c.owner.gameObject.activeInHierarchy)) {
                    c.done = true;
                }
                if (!c.done && c.lastFrame != Time.frameCount && Time.time >= c.resumeAt) {
                    Advance(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
            Broadcast(live, "LateUpdate");
            FlushDestroys();
            Input.EndFrame();
        }

        public static void Quit() {
            Broadcast(Live(), "OnApplicationQuit");
        }

        static List<Behaviour> Live() {
            List<Behaviour> live = new List<Behaviour>();
            foreach (GameObject go in objects.ToArray()) {
                foreach (Component c in go.components) {
                    if (c is Behaviour b && b.awoken) {
                        live.Add(b);
                    }
                }
            }
            return live;
        }

        static bool IsLive(Behaviour b) {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && b.gameObject.inScene;
        }

        static void Broadcast(List<Behaviour> live, string message) {
            foreach (Behaviour b in live) {
                if (b.started && IsLive(b)) {
                    Call(b, message, null);
                }
            }
        }

        internal static void Call(Behaviour b, string message, object value) {
            MethodInfo m = Method(b.GetType(), message);
            if (m == null) {
                return;
            }
            try {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e) {
                Keep(e.InnerException, b.GetType().Name + "." + message);
            }
        }

        static void Keep(System.Exception error, string where) {
            errors.Add(error);
            System.Console.Error.WriteLine(where + ": " + error);
        }

        static MethodInfo Method(System.Type type, string name) {
            MethodInfo found;
            if (methods.TryGetValue((type, name), out found)) {
                return found;
            }
            for (System.Type t = type; t != null && found == null; t = t.BaseType) {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (m.Name == name && m.GetParameters().Length <= 1) {
                        found = m;
                        break;
                    }
                }
            }
            methods[(type, name)] = found;
            return found;
        }

        // Awake for the behaviours of active objects in the scene that have not had it.
        internal static void Wake(GameObject go) {
            if (loading || !go.activeInHierarchy || !go.inScene) {
                return;
            }
            foreach (Component c in go.components.ToArray()) {
                if (c is Behaviour b && !b.awoken) {
                    b.awoken = true;
                    Call(b, "Awake", null);
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) {
                Wake(child.gameObject);
            }
        }

        // A step that throws ends its coroutine; the error is kept as a message's is.
        internal static void Advance(Coroutine c) {
            c.lastFrame = Time.frameCount;
            try {
                if (!c.routine.MoveNext()) {
                    c.done = true;
                    return;
                }
            }
            catch (System.Exception e) {
                c.done = true;
                Keep(e, c.owner.GetType().Name + " coroutine");
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            // Only WaitForSeconds delays a coroutine here; a yielded null, a nested IEnumerator or
            // any other yield instruction just resumes on the next frame. Unity instead runs a
            // yielded IEnumerator as a nested coroutine and waits for it to finish.
            c.resumeAt = wait != null ? Time.time + wait.seconds : 0;
        }

        /// <summary>
        /// No object or component removed here, or by LoadScene through Kill, gets an OnDisable or
        /// OnDestroy message. Unity sends these to the behaviours of an object it destroys.
        /// </summary>
        static void FlushDestroys() {
            Object[] batch = pendingDestroy.ToArray();
            pendingDestroy.Clear();
            foreach (Object o in batch) {
                if (o.destroyed) {
                    continue;
                }
                if (o is GameObject go) {
                    Kill(go);
                }
                else if (o is Component c) {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
        }

        static void Kill(GameObject go) {
            if (go.transform.parent != null && !go.transform.parent.destroyed) {
                go.transform.parent.children.Remove(go.transform);
            }
            foreach (Transform child in go.transform.children.ToArray()) {
                Kill(child.gameObject);
            }
            foreach (Component c in go.components) {
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
        }

        // Copies the whole hierarchy with its components' field values. References to objects
        // inside the copied hierarchy point at their copies, as the engine does.
        internal static Object Clone(Object original, Vector3? position, Quaternion rotation) {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasLoading = loading;
            loading = true;
            GameObject copy = CopyTree(source, map);
            loading = wasLoading;
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = position.HasValue ? rotation : source.transform.rotation;
            foreach (KeyValuePair<Object, Object> pair in map) {
                if (pair.Key is Component from) {
                    CopyFields(from, (Component)pair.Value, map);
                    ((Component)pair.Value).Copied();
                }
            }
            Wake(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map) {
            GameObject copy = new GameObject(source.name, source.transform.GetType());
            copy.tag = source.tag;
            copy.layer = source.layer;
            if (!source.activeSelf) {
                copy.SetActive(false);
            }
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components) {
                if (!(c is Transform) && !c.destroyed) {
                    map[c] = copy.Attach(c.GetType());
                }
            }
            foreach (Transform child in source.transform.children) {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPosition = child.localPosition;
                childCopy.transform.localRotation = child.localRotation;
                childCopy.transform.localScale = child.localScale;
            }
            return copy;
        }

        // Engine components keep all their fields; scripts keep the ones the engine saves: public
        // or marked SerializeField.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
            if (from is Transform) {
                return;
            }
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
            for (System.Type t = from.GetType(); t != typeof(Component); t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false)) {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map) {
            Object o = value as Object;
            if ((object)o != null && map.ContainsKey(o)) {
                return map[o];
            }
            if (value is Object[] array) {
                Object[] copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++) {
                    copy[i] = (Object)Remap(copy[i], map);
                }
                return copy;
            }
            // A List, an array of non-engine values or an instance of a serializable class comes
            // back as the same reference, so the clone and the original share it. Unity copies
            // such serialized fields by value into the new object.
            return value;
        }
    }

    public static class Time {
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float time;
        public static float timeScale = 1f;
        public static int frameCount;
    }

    /// <summary>The host sets the mouse and axes; a button goes down on the frame it is pressed.</summary>
    public static class Input {
        static readonly bool[] held = new bool[3];
        static readonly bool[] down = new bool[3];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition;
        public static bool simulateMouseWithTouches = true;

        public static bool GetMouseButton(int button) {
            return held[button];
        }

        public static bool GetMouseButtonDown(int button) {
            return down[button];
        }

        public static float GetAxis(string axisName) {
            float value;
            // An axis name that was never set reads as 0 here. Unity throws an ArgumentException
            // for an axis not defined in its input settings.
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static void SetMouseButton(int button, bool pressed) {
            down[button] = pressed && !held[button];
            held[button] = pressed;
        }

        public static void SetAxis(string axisName, float value) {
            axes[axisName] = value;
        }

        internal static void EndFrame() {
            System.Array.Clear(down, 0, down.Length);
        }
    }

    public static class Screen {
        /// <summary>
        /// These are plain fields that change only when the host writes them. In Unity they are
        /// read-only properties that report the current window size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Application {
        // The build index of the loaded scene; the host sets it.
        public static int loadedLevel;
    }

    /// <summary>Saved preferences, held in memory. A missing key reads as 0 or "".</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) {
            object v;
            return values.TryGetValue(key, out v) && v is int i ? i : 0;
        }

        public static float GetFloat(string key) {
            object v;
            return values.TryGetValue(key, out v) && v is float f ? f : 0f;
        }

        public static string GetString(string key) {
            object v;
            return values.TryGetValue(key, out v) && v is string s ? s : "";
        }

        public static void SetInt(string key, int value) {
            values[key] = value;
        }

        public static void SetFloat(string key, float value) {
            values[key] = value;
        }

        public static void SetString(string key, string value) {
            values[key] = value;
        }

        public static void DeleteAll() {
            values.Clear();
        }
    }
}
