// Stand-in for the rest of the Unity engine that the scripts call: input (fed by the host), time,
// PlayerPrefs (in memory), Debug (to the console), Application, scene loading, line, audio (no
// output), ScriptableObject, the serialization attributes, RectTransformUtility, UI.Text and the
// event system's pointer press.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Input and Time hold static state that the host advances each frame, with EndFrame clearing
    /// the one-frame edges. Loading a scene destroys the unkept root objects and raises sceneLoaded
    /// so the host can build the new scene.
    /// </summary>
    public enum KeyCode { None, Escape }
    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Input
    {
        static bool held, up;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        // The host's part: input for the next frame; edges hold for that one frame.
        public static void PressMouse(Vector3 position) { mousePosition = position; held = true; }
        public static void ReleaseMouse() { up = held; held = false; }
        public static void PressKey(KeyCode key) => keys.Add(key);
        internal static void EndFrame() { up = false; keys.Clear(); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; private set; }
        internal static void Advance(float dt) { deltaTime = dt * timeScale; time += deltaTime; timeSinceLevelLoad += deltaTime; frameCount++; }
        internal static void Reset() { timeScale = 1; deltaTime = time = timeSinceLevelLoad = 0; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }
        public static event Action quitting;
        /// <summary>
        /// Quit only raises quitting, and the run goes on; a Unity player closes.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
        /// <summary>
        /// OpenURL only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public class LineRenderer : Component
    {
        Vector3[] points = new Vector3[2];
        public void SetPosition(int index, Vector3 position)
        {
            if (index >= points.Length) Array.Resize(ref points, index + 1);
            points[index] = position;
        }
        public Vector3 GetPosition(int index) => points[index];
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once set; in Unity it turns false when the clip ends or is stopped.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
    }

    public static class RectTransformUtility
    {
        // The camera's point on the rect's z plane, which its +z ray reaches when the plane is ahead.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            var p = cam.ScreenToWorldPoint(screenPoint);
            worldPoint = new Vector3(p.x, p.y, rect.position.z);
            return rect.position.z >= p.z;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // The host's part: the scene names in build order, and sceneLoaded to lay a scene out.
        public static string[] buildScenes = new string[0];
        public static event Action<Scene> sceneLoaded;
        static Scene active;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(buildScenes, sceneName));

        // Destroys the scene's objects but those kept by DontDestroyOnLoad.
        public static void LoadScene(int sceneBuildIndex)
        {
            // The old objects go and sceneLoaded runs within this call; in Unity the load finishes
            // in the next frame.
            var scene = new Scene { name = buildScenes[sceneBuildIndex], buildIndex = sceneBuildIndex };
            foreach (var g in Engine.objects.Where(g => g.transform.parent is null && !g.kept).ToList()) Engine.DestroyNow(g);
            active = scene;
            Time.timeSinceLevelLoad = 0;
            sceneLoaded?.Invoke(scene);
        }

        internal static void Reset() { sceneLoaded = null; active = default; }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public static class ExecuteEvents
    {
        public static readonly Action<IPointerDownHandler, PointerEventData> pointerDownHandler = (h, d) => h.OnPointerDown(d);

        // The host's part: hands the event to the target's active and enabled behaviours that take it.
        public static bool Execute<T>(GameObject target, PointerEventData eventData, Action<T, PointerEventData> functor)
        {
            var handlers = target.components.OfType<T>().Where(h => (h as Behaviour).isActiveAndEnabled).ToList();
            foreach (var h in handlers) functor(h, eventData);
            return handlers.Count > 0;
        }
    }
}
