// Stand-in for Unity's engine (UnityEngine.dll): the objects, components, clock and settings that the game calls.
// Physics, rendering, sound output and touch input are the host's devices and are not simulated: a Rigidbody keeps
// its velocity, a Renderer its material, an AudioSource the names of what it was told to play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;

        /// <summary>
        /// Unlike Unity, this is false only for null; nothing here is ever destroyed.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;

        public static T[] FindObjectsOfType<T>() where T : Component => Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // As in Unity, Awake runs as the component is added.
        public T AddComponent<T>() where T : Component, new() {
            // Awake runs here even on an inactive object; Unity waits until the object is active.
            T c = new T { gameObject = this, name = name };
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    // No parenting: position and rotation are the world's.
    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * new Vector3(0f, 0f, 1f);
        public Vector3 right => rotation * new Vector3(1f, 0f, 0f);
        public Vector3 up => rotation * Vector3.up;

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
    }

    public class MonoBehaviour : Component {
        internal bool started;

        internal object Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        public void Invoke(string methodName, float time) => Engine.Start(this, null, Later(methodName, time));

        public void StartCoroutine(string methodName) => Engine.Start(this, methodName, (IEnumerator)Call(methodName));

        public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);

        IEnumerator Later(string methodName, float time) {
            yield return new WaitForSecondsRealtime(time);
            Call(methodName);
        }
    }

    public class WaitForSecondsRealtime {
        public readonly float waitTime;

        public WaitForSecondsRealtime(float time) => waitTime = time;
    }

    // The stand-in's engine loop, the one call beyond Unity's API: the host drives it frame by frame.
    public static class Engine {
        internal class Routine {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public float due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();

        // A new scene: the objects of the last one are gone.
        public static void Clear() {
            objects.Clear();
            routines.Clear();
        }

        public static void Run(float seconds) {
            for(int i = (int)MathF.Round(seconds / Time.fixedDeltaTime); i > 0; i--) {
                Frame();
            }
        }

        // Start once before a behaviour's first frame, Update, the Invoke calls and coroutine steps due, LateUpdate.
        public static void Frame() {
            Time.deltaTime = Time.fixedDeltaTime;
            Time.time += Time.deltaTime;
            MonoBehaviour[] live = Behaviours();
            foreach(MonoBehaviour b in live.Where(b => !b.started)) {
                b.started = true;
                b.Call("Start");
            }
            foreach(MonoBehaviour b in live) {
                b.Call("Update");
            }
            foreach(Routine r in routines.ToArray()) {
                if(routines.Contains(r) && r.due <= Time.time + 1e-4f) {
                    Step(r);
                }
            }
            foreach(MonoBehaviour b in Behaviours()) {
                b.Call("LateUpdate");
            }
        }

        static MonoBehaviour[] Behaviours() => Object.FindObjectsOfType<MonoBehaviour>();

        // As in Unity, a coroutine runs at once up to its first yield.
        internal static void Start(MonoBehaviour owner, string name, IEnumerator body) {
            Routine r = new Routine { owner = owner, name = name, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r) {
            if(r.body.MoveNext()) {
                r.due = Time.time + (r.body.Current is WaitForSecondsRealtime w ? w.waitTime : 0f);
            } else {
                routines.Remove(r);
            }
        }
    }

    public static class Time {
        public static float time;
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum ForceMode { VelocityChange }

    public class Rigidbody : Component {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;

        public void AddForce(Vector3 force, ForceMode mode) {
            if(!isKinematic) {
                velocity = velocity + force;
            }
        }
    }

    public class Animator : Component {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetFloat(string id, float value) => floats[id] = value;
        public float GetFloat(string id) => floats.GetValueOrDefault(id);
        public void SetBool(string id, bool value) => bools[id] = value;
        public bool GetBool(string id) => bools.GetValueOrDefault(id);
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : Object {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component {
        public AudioClip clip;
        public readonly List<string> played = new List<string>();
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
            // A source with no clip throws here, where Unity plays nothing.
            played.Add(clip.name);
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip c) => played.Add(c.name);
    }

    public class Sprite : Object { }

    public class Shader : Object { }

    public class Material : Object {
        public Shader shader;
    }

    public class Renderer : Component {
        public Material material = new Material();
    }

    public class Camera : Component {
        /// <summary>
        /// Any camera counts as main here; Unity takes the first enabled one tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();
    }

    // No touch or key device: there are no axes to reset.
    public static class Input {
        public static void ResetInputAxes() { }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public class TextAsset : Object {
        public string text;
    }

    // A Resources folder's text file, copied beside the program.
    public static class Resources {
        /// <summary>
        /// A missing file throws here, where Unity's Load gives null.
        /// </summary>
        public static T Load<T>(string path) where T : TextAsset, new() => new T { name = path, text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) };
    }
}

namespace UnityEngine.UI {
    // Unity's UI namespace, imported by the game but none of it used: a namespace reaches another assembly only through a type.
    class Placeholder { }
}
