// Part of a plain stand-in for the engine API that the scripts call, written for this project;
// this is not the engine itself. Camera, colliders, rigidbodies and ray casts. Nothing here moves
// bodies or finds contacts: the host sends the contact messages where a run needs them.

namespace UnityEngine {
    public class Camera : Behaviour {
        static Camera cached;

        public float fieldOfView = 60f;

        // The Camera on the active object tagged "MainCamera".
        public static Camera main {
            get {
                if (cached == null || cached.tag != "MainCamera" || !cached.gameObject.activeInHierarchy || !cached.gameObject.inScene) {
                    cached = null;
                    foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
                        if (go.GetComponent<Camera>() != null) {
                            cached = go.GetComponent<Camera>();
                            break;
                        }
                    }
                }
                return cached;
            }
        }

        // A pinhole projection: screen pixels and a depth in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 screen) {
            float tan = Mathf.Sin(fieldOfView * 0.5f * Mathf.PI / 180f) / Mathf.Cos(fieldOfView * 0.5f * Mathf.PI / 180f);
            float aspect = (float)Screen.width / Screen.height;
            Vector3 local = new Vector3((2f * screen.x / Screen.width - 1f) * tan * aspect * screen.z, (2f * screen.y / Screen.height - 1f) * tan * screen.z, screen.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 screen) {
            screen.z = 1f;
            return new Ray(transform.position, ScreenToWorldPoint(screen) - transform.position);
        }
    }

    public struct Ray {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction) {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit {
        public Vector3 point;
        public Collider collider;
    }

    public struct LayerMask {
        public int value;

        public static implicit operator int(LayerMask mask) {
            return mask.value;
        }

        public static implicit operator LayerMask(int value) {
            return new LayerMask { value = value };
        }
    }

    public class Collider : Component {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider {
    }

    public enum RigidbodyConstraints {
        None = 0
    }

    public enum CollisionDetectionMode {
        Discrete,
        ContinuousDynamic
    }

    /// <summary>Keeps its state; a force changes the velocity as over one fixed step.</summary>
    public class Rigidbody : Component {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        public CollisionDetectionMode collisionDetectionMode;

        // The engine keeps no motion in a prefab or a copy.
        internal override void Copied() {
            velocity = Vector3.zero;
            angularVelocity = Vector3.zero;
        }

        public void AddForce(Vector3 force) {
            velocity += force * (Time.fixedDeltaTime / mass);
        }

        public void AddTorque(Vector3 torque) {
            angularVelocity += torque * (Time.fixedDeltaTime / mass);
        }
    }

    public class HingeJoint : Component {
        public Rigidbody connectedBody;
    }

    public class Collision {
        public Collision(GameObject other) {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }

    /// <summary>
    /// Casts against the enabled colliders of the scene, each a box at its transform's world
    /// position with its lossy scale; the nearest hit comes first. A collider the cast starts
    /// inside is not hit.
    /// </summary>
    public static class Physics {
        public static bool Raycast(Ray ray, out RaycastHit hit) {
            return Cast(ray.origin, 0f, ray.direction, out hit, float.PositiveInfinity, ~0);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) {
            return Cast(origin, 0f, direction, out hit, maxDistance, layerMask);
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) {
            return Cast(origin, radius, direction, out hit, maxDistance, layerMask);
        }

        static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) {
            hit = new RaycastHit();
            direction = direction.normalized;
            float best = maxDistance;
            foreach (GameObject go in Engine.objects) {
                Collider c = go.GetComponent<Collider>();
                if (c == null || !c.enabled || (layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy || !go.inScene) {
                    continue;
                }
                Vector3 s = go.transform.lossyScale;
                Vector3 half = new Vector3(Mathf.Abs(s.x) / 2 + radius, Mathf.Abs(s.y) / 2 + radius, Mathf.Abs(s.z) / 2 + radius);
                float distance;
                if (Enter(origin - go.transform.position, direction, half, out distance) && distance <= best) {
                    best = distance;
                    hit.collider = c;
                    hit.point = origin + direction * distance;
                }
            }
            return hit.collider != null;
        }

        // Slab test against a box centred at the origin; false when the ray starts inside.
        static bool Enter(Vector3 o, Vector3 d, Vector3 half, out float distance) {
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z };
            float[] ds = { d.x, d.y, d.z };
            float[] hs = { half.x, half.y, half.z };
            for (int i = 0; i < 3; i++) {
                if (ds[i] == 0) {
                    if (os[i] < -hs[i] || os[i] > hs[i]) {
                        distance = 0;
                        return false;
                    }
                    continue;
                }
                float t1 = (-hs[i] - os[i]) / ds[i];
                float t2 = (hs[i] - os[i]) / ds[i];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            distance = near;
            return near > 0 && near <= far;
        }
    }
}
