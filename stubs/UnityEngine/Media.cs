// Part of a plain stand-in for the engine API that the scripts call, written for this project;
// this is not the engine itself. Sound, animation parameters, renderers, materials and curves.
// Nothing is heard or drawn: each keeps the state that the scripts set and read.

using System.Collections.Generic;

namespace UnityEngine {
    public class AudioClip : Object {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays until the clip's length has passed in Time.time.</summary>
    public class AudioSource : Behaviour {
        float playedAt = float.NegativeInfinity;

        public AudioClip clip;

        public bool isPlaying {
            get { return clip != null && Time.time - playedAt < clip.length; }
        }

        public void Play() {
            playedAt = Time.time;
        }

        public void Stop() {
            playedAt = float.NegativeInfinity;
        }

        internal override void Copied() {
            Stop();
        }
    }

    public class Animator : Behaviour {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) {
            parameters[name] = value;
        }

        public void SetInteger(string name, int value) {
            parameters[name] = value;
        }

        public void SetFloat(string name, float value) {
            parameters[name] = value;
        }

        public bool GetBool(string name) {
            object v;
            return parameters.TryGetValue(name, out v) && v is bool b && b;
        }

        // A copy starts from the original's parameters and keeps its own from then on.
        internal override void Copied() {
            parameters = new Dictionary<string, object>(parameters);
        }
    }

    public class Material : Object {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Color color = Color.white;

        public void SetFloat(string name, float value) {
            floats[name] = value;
        }

        public float GetFloat(string name) {
            float v;
            return floats.TryGetValue(name, out v) ? v : 0f;
        }
    }

    public class Renderer : Component {
        Material materialValue;
        bool instanced;

        public bool enabled = true;

        // Read before one is set, it is the renderer's own; a copy makes its own again.
        public Material material {
            get {
                if (materialValue == null) {
                    materialValue = new Material();
                    instanced = true;
                }
                return materialValue;
            }
            set {
                materialValue = value;
                instanced = false;
            }
        }

        internal override void Copied() {
            if (instanced) {
                materialValue = null;
            }
        }
    }

    public class MeshRenderer : Renderer {
    }

    public class SkinnedMeshRenderer : Renderer {
    }

    public struct Keyframe {
        public float time;
        public float value;

        public Keyframe(float time, float value) {
            this.time = time;
            this.value = value;
        }
    }

    /// <summary>Straight lines between the keys the host gives, held flat past either end.</summary>
    public class AnimationCurve {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) {
            this.keys = keys;
        }

        public float Evaluate(float time) {
            if (keys.Length == 0) {
                return 0f;
            }
            if (time <= keys[0].time) {
                return keys[0].value;
            }
            for (int i = 1; i < keys.Length; i++) {
                if (time <= keys[i].time) {
                    float t = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, t);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }
}
