// Stand-ins for UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems and
// UnityEngine.SceneManagement: only what the game's scripts and their host call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                try { call(); }
                catch (Exception e) { Engine.Fail(e); }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>The value is kept between minValue and maxValue.</summary>
    public class Slider : Behaviour
    {
        [SerializeField] private float m_Value;
        public float minValue = 0f, maxValue = 1f;

        public float value
        {
            get => m_Value;
            set => m_Value = Math.Clamp(value, minValue, maxValue);
        }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public bool isLoaded => name != null && SceneManager.loaded.Contains(name);
    }

    /// <summary>A scene is the code the host registered under its name; unloading destroys its objects.</summary>
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> registered = new Dictionary<string, Action>();
        internal static readonly List<string> loaded = new List<string>();
        internal static string activeSceneName;

        public static void Register(string sceneName, Action build) => registered[sceneName] = build;

        public static int sceneCount => loaded.Count;
        public static Scene GetSceneAt(int index) => new Scene { name = loaded[index] };
        public static Scene GetSceneByName(string sceneName) => new Scene { name = loaded.Contains(sceneName) ? sceneName : null };

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            activeSceneName = scene.name;
            return true;
        }

        /// <summary>
        /// The mode argument is ignored, so loading with Single leaves the scenes already loaded in
        /// place, where Unity would unload them.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!registered.TryGetValue(sceneName, out Action build))
            {
                Engine.Report("error: Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            return new AsyncOperation(() =>
            {
                loaded.Add(sceneName);
                Engine.Report("scene loaded: " + sceneName);
                Engine.buildingScene = sceneName;
                try { Engine.Build(build); }
                finally { Engine.buildingScene = null; }
            });
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            foreach (GameObject g in Engine.objects.Where(g => g.sceneName == sceneName && g.transform.parent == null).ToArray()) Object.Destroy(g);
            loaded.Remove(sceneName);
            if (activeSceneName == sceneName) activeSceneName = null;
            Engine.Report("scene unloaded: " + sceneName);
            return new AsyncOperation(null);
        }

        internal static void Clear()
        {
            registered.Clear();
            loaded.Clear();
            activeSceneName = null;
        }
    }
}
