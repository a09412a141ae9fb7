// Part of a plain stand-in for the engine API that the scripts call, written for this project;
// this is not the engine itself. Objects, game objects, components and transforms.

using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        string objectName;
        // Set when Destroy has taken effect; from then on the object compares equal to null.
        internal bool destroyed;
        internal bool awoken;
        internal bool started;

        public virtual string name {
            get { return objectName; }
            set { objectName = value; }
        }

        public static bool operator ==(Object a, Object b) {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return other is Object o ? this == o : (other == null && this == null);
        }

        public override int GetHashCode() {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public static T Instantiate<T>(T original) where T : Object {
            return (T)Engine.Clone(original, null, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            return (T)Engine.Clone(original, position, rotation);
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) {
            if (obj != null) {
                Engine.pendingDestroy.Add(obj);
            }
        }

        /// <summary>
        /// Unity honours this only for a root object and warns otherwise. This stub instead marks
        /// the whole root above the target as persistent.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            go.transform.Root().gameObject.persistent = true;
        }
    }

    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        internal bool persistent;
        bool activeSelfValue = true;

        public string tag = "Untagged";
        public int layer;

        // A Transform given in components is replaced by that kind, as a RectTransform is.
        public GameObject(string name, params System.Type[] components) {
            this.name = name;
            System.Type transformType = typeof(Transform);
            foreach (System.Type t in components) {
                if (typeof(Transform).IsAssignableFrom(t)) {
                    transformType = t;
                }
            }
            transform = (Transform)Attach(transformType);
            Engine.objects.Add(this);
            foreach (System.Type t in components) {
                if (!typeof(Transform).IsAssignableFrom(t)) {
                    AddComponent(t);
                }
            }
        }

        public Transform transform { get; private set; }

        public GameObject gameObject {
            get { return this; }
        }

        public bool activeSelf {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        // Part of the scene: not destroyed and not under a prefab.
        internal bool inScene {
            get { return !destroyed && !transform.Root().gameObject.prefab; }
        }

        /// <summary>
        /// Setting false here only clears the flag and calls nothing, whereas Unity runs OnDisable
        /// on the object's enabled behaviours.
        /// </summary>
        public void SetActive(bool value) {
            activeSelfValue = value;
            if (value) {
                Engine.Wake(this);
            }
        }

        internal Component Attach(System.Type type) {
            Component c = (Component)System.Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(System.Type type) {
            Component c = Attach(type);
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() {
            foreach (Component c in components) {
                if (c is T found && !c.destroyed) {
                    return found;
                }
            }
            return default(T);
        }

        // Calls the method of that name on every behaviour of this object, private ones too.
        public void SendMessage(string methodName) {
            SendMessage(methodName, null);
        }

        public void SendMessage(string methodName, object value) {
            foreach (Component c in components.ToArray()) {
                if (c is Behaviour b) {
                    Engine.Call(b, methodName, value);
                }
            }
        }

        /// <summary>
        /// A tag that was never defined gives an empty array here, and FindGameObjectWithTag gives
        /// null. Unity throws for an undefined tag, and its tag setter rejects one, while this tag
        /// field takes any string.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Engine.objects) {
                if (go.tag == tag && go.activeInHierarchy && go.inScene) {
                    found.Add(go);
                }
            }
            return found.ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }
    }

    public class Component : Object {
        internal GameObject go;

        // Called on a copy that Instantiate made, once its fields hold the original's values.
        internal virtual void Copied() {
        }

        public GameObject gameObject {
            get { return go; }
        }

        public Transform transform {
            get { return go.transform; }
        }

        public string tag {
            get { return go.tag; }
            set { go.tag = value; }
        }

        public override string name {
            get { return go.name; }
            set { go.name = value; }
        }

        public T GetComponent<T>() {
            return go.GetComponent<T>();
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        // Runs to the first yield at once, then one step a frame after Update.
        public Coroutine StartCoroutine(IEnumerator routine) {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.Advance(c);
            if (!c.done) {
                Engine.coroutines.Add(c);
            }
            return c;
        }

        public void StopCoroutine(Coroutine routine) {
            routine.done = true;
        }
    }

    public sealed class Coroutine {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int lastFrame = -1;
        internal bool done;
    }

    public sealed class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public class Transform : Component {
        Vector3 localPositionValue;
        Quaternion localRotationValue = Quaternion.identity;
        Vector3 localScaleValue = Vector3.one;
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition {
            get { return localPositionValue; }
            set { localPositionValue = value; }
        }

        public Quaternion localRotation {
            get { return localRotationValue; }
            set { localRotationValue = value; }
        }

        public Vector3 localScale {
            get { return localScaleValue; }
            set { localScaleValue = value; }
        }

        public Vector3 position {
            get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
            set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
        }

        public Quaternion rotation {
            get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
            set { localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
        }

        public Vector3 lossyScale {
            get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); }
        }

        // Keeps the world position, rotation and size.
        public Transform parent {
            get { return parentValue; }
            set {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                Vector3 worldScale = lossyScale;
                if (parentValue != null) {
                    parentValue.children.Remove(this);
                }
                parentValue = value;
                if (value != null) {
                    value.children.Add(this);
                }
                position = worldPosition;
                rotation = worldRotation;
                localScaleValue = value == null ? worldScale : Divide(worldScale, value.lossyScale);
            }
        }

        public Vector3 forward {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 up {
            get { return rotation * Vector3.up; }
        }

        public int childCount {
            get { return children.Count; }
        }

        public Transform GetChild(int index) {
            return children[index];
        }

        // Looks among the direct children only.
        public Transform Find(string childName) {
            // A name containing slashes is compared whole here, while Unity reads it as a path
            // down the hierarchy.
            foreach (Transform child in children) {
                if (child.name == childName) {
                    return child;
                }
            }
            return null;
        }

        public void LookAt(Vector3 worldPosition) {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 0) {
                rotation = Quaternion.LookRotation(direction);
            }
        }

        public Vector3 TransformPoint(Vector3 point) {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point) {
            return Divide(Quaternion.Inverse(rotation) * (point - position), lossyScale);
        }

        public Vector3 InverseTransformDirection(Vector3 direction) {
            return Quaternion.Inverse(rotation) * direction;
        }

        internal Transform Root() {
            Transform t = this;
            while (t.parentValue != null) {
                t = t.parentValue;
            }
            return t;
        }

        static Vector3 Divide(Vector3 a, Vector3 b) {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }
    }

    public class RectTransform : Transform {
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute {
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class HideInInspector : System.Attribute {
    }
}
