// Stand-in for the Unity engine: not Unity. The UI, TextMeshPro, event system, video and scene parts
// that the game's scripts and the console player call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (var call in calls.ToList())
            {
                call();
            }
        }

        internal UnityEvent Copy(Func<object, object> remap)
        {
            var copy = new UnityEvent();
            foreach (var call in calls)
            {
                copy.calls.Add(call.Target == null ? call : (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), remap(call.Target), call.Method));
            }
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Image : Behaviour
    {
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";
        public UnityEngine.Color color;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        /// <summary>
        /// Searches the scene for an EventSystem on every read here; in Unity this is the system
        /// set as current.
        /// </summary>
        public static EventSystem current => FindObjectOfType<EventSystem>();

        /// <summary>
        /// Returns a flag set elsewhere here, unlike Unity, which tests the pointer's position
        /// against UI elements.
        /// </summary>
        public bool IsPointerOverGameObject()
        {
            return Input.clickOnUI;
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length;
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        [field: NonSerialized]
        public event EventHandler loopPointReached;
        public VideoClip clip;
        public double time;

        void Update()
        {
            if (clip == null || time >= clip.length)
            {
                return;
            }
            time += Time.deltaTime;
            if (time >= clip.length)
            {
                loopPointReached?.Invoke(this);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return Engine.activeScene;
        }

        public static void LoadScene(string sceneName)
        {
            Engine.RequestLoad(Engine.SceneIndex(sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.RequestLoad(sceneBuildIndex);
        }
    }
}
