// Stand-in for the game engine's object model (no part of the game): objects, their components and
// the frame loop that the engine runs for a loaded scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name { get; set; }
    }

    public class Component : Object {
        static long created;
        internal readonly long serial = created++;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() => GetComponentsInParent<T>().FirstOrDefault();

        /// <summary>This object's components, then each parent's in turn.</summary>
        public T[] GetComponentsInParent<T>() {
            List<T> found = new List<T>();
            for (Transform t = transform; t != null; t = t.parent) {
                found.AddRange(t.gameObject.components.OfType<T>());
            }
            return found.ToArray();
        }

        /// <summary>This object's components, then those of everything below it, depth first.</summary>
        public T[] GetComponentsInChildren<T>() {
            List<T> found = new List<T>(gameObject.components.OfType<T>());
            for (int i = 0; i < transform.childCount; i++) {
                found.AddRange(transform.GetChild(i).GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }
    }

    public class Behaviour : Component {
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public static void print(object message) {
            Console.WriteLine(message);
        }

        /// <summary>Calls the script's own method of that name, private or not, if it has one.</summary>
        internal void Call(string method) {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls OnEnable on every behaviour that this makes active in the hierarchy.</summary>
        public void SetActive(bool value) {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) {
                foreach (MonoBehaviour behaviour in transform.GetComponentsInChildren<MonoBehaviour>()) {
                    if (behaviour.gameObject.activeInHierarchy) {
                        behaviour.Call("OnEnable");
                    }
                }
            }
        }
    }

    public class Transform : Component {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent {
            get => parentTransform;
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    /// <summary>The engine's frame loop over a loaded scene, below its root object.</summary>
    public static class Engine {
        /// <summary>
        /// One frame: Start once for each behaviour active in the hierarchy that has not started, then
        /// Update on each active one, in creation order; then the clock moves on.
        /// </summary>
        public static void Frame(GameObject root) {
            MonoBehaviour[] behaviours = root.transform.GetComponentsInChildren<MonoBehaviour>().OrderBy(b => b.serial).ToArray();
            foreach (MonoBehaviour behaviour in behaviours) {
                StartOnce(behaviour);
            }
            foreach (MonoBehaviour behaviour in behaviours) {
                if (behaviour.gameObject.activeInHierarchy) {
                    StartOnce(behaviour);
                    behaviour.Call("Update");
                }
            }
            Time.time += 0.25f;
        }

        static void StartOnce(MonoBehaviour behaviour) {
            if (behaviour.gameObject.activeInHierarchy && !behaviour.started) {
                behaviour.started = true;
                behaviour.Call("Start");
            }
        }
    }
}
