// Stand-in for the Unity engine: not Unity. The host's side of it: the scenes in build order,
// the frame loop with a fixed game-time step, and the clicks the console player makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 64f;
        public static bool quit;

        internal static double time;
        internal static Scene activeScene;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int pendingScene = -1;
        static bool? pendingClickOnUI;

        public static IEnumerable<GameObject> Objects => objects;

        public static void Reset()
        {
            scenes.Clear();
            objects.Clear();
            toDestroy.Clear();
            coroutines.Clear();
            pendingScene = -1;
            pendingClickOnUI = null;
            quit = false;
            time = 0;
        }

        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        public static void LoadFirstScene()
        {
            Load(0);
        }

        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime));
            for (int i = 0; i < frames && !quit; i++)
            {
                Frame();
            }
        }

        public static void Click(Button button)
        {
            pendingClickOnUI = true;
            button.onClick.Invoke();
        }

        public static void ClickWorld(GameObject target)
        {
            pendingClickOnUI = false;
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, "OnMouseDown");
            }
        }

        public static void Frame()
        {
            time += FrameTime;
            Input.mouseDown = pendingClickOnUI.HasValue;
            Input.clickOnUI = pendingClickOnUI == true;
            pendingClickOnUI = null;

            for (bool started = true; started;)
            {
                started = false;
                foreach (var behaviour in Behaviours().Where(b => !b.started && b.isActiveAndEnabled))
                {
                    behaviour.started = true;
                    started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (var behaviour in Behaviours().Where(b => b.started))
            {
                if (behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutines.Contains(coroutine) && time >= coroutine.resumeAt)
                {
                    Step(coroutine);
                }
            }
            Input.mouseDown = false;

            foreach (var gameObject in toDestroy.ToList())
            {
                Remove(gameObject);
            }
            toDestroy.Clear();
            if (pendingScene >= 0)
            {
                Load(pendingScene);
            }
        }

        internal static void Register(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static int SceneIndex(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                throw new ArgumentException("Scene '" + name + "' is not in the build");
            }
            return index;
        }

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= scenes.Count)
            {
                throw new ArgumentException("Scene " + index + " is not in the build");
            }
            pendingScene = index;
        }

        internal static void Destroy(GameObject gameObject)
        {
            toDestroy.Add(gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine(owner, routine);
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            coroutines.RemoveAll(c => c.owner == owner);
        }

        internal static GameObject Copy(GameObject original, Vector3 position)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (var type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsDefined(typeof(NonSerializedAttribute)))
                        {
                            field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                        }
                    }
                }
            }
            // The clone root is always made active here. In Unity, an inactive original gives an
            // inactive clone.
            copy.SetActive(true);
            return copy;
        }

        static GameObject Clone(GameObject original, GameObject parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            if (parent != null)
            {
                copy.transform.SetParent(parent.transform);
            }
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                map[component] = copy.AddComponent(component.GetType());
            }
            foreach (var child in original.transform.children)
            {
                Clone(child.gameObject, copy, map);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object original && map.TryGetValue(original, out var copy))
            {
                return copy;
            }
            if (value is UnityEvent unityEvent)
            {
                return unityEvent.Copy(target => target is Object o && map.TryGetValue(o, out var c) ? c : target);
            }
            return value;
        }

        static IEnumerable<Behaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<Behaviour>()).ToList();
        }

        static void Send(Behaviour behaviour, string message)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                // This engine only ever sends Start, Update and OnMouseDown. Unity also calls
                // messages such as Awake, OnEnable and OnDestroy, which never run here.
                method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            // Any yielded value other than WaitForSeconds resumes at the current time, and that
            // includes a nested coroutine. So a routine started from Start or Update that yields
            // null steps again in the same frame's coroutine pass. Unity resumes it on the next
            // frame, and makes a yielded coroutine wait until that coroutine finishes.
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : time;
        }

        static void Remove(GameObject gameObject)
        {
            foreach (var child in gameObject.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
            gameObject.transform.SetParent(null);
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
        }

        static void Load(int index)
        {
            foreach (var gameObject in objects)
            {
                gameObject.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            pendingScene = -1;
            activeScene = new Scene(scenes[index].name, index);
            scenes[index].build();
        }
    }
}
