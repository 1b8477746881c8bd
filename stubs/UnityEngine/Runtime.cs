// Engine stand-in: time, input, logging, the application, preferences, attributes and scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            deltaTime = Engine.FrameTime * timeScale;
            time += deltaTime;
            unscaledTime += Engine.FrameTime;
            frameCount++;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = time = unscaledTime = 0f;
            frameCount = 0;
        }
    }

    public enum KeyCode
    {
        Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
        public static Vector3 acceleration;

        // The host's key press: down during the next frame.
        public static void PressKey(KeyCode key)
        {
            s_Pending.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            return 0f;
        }

        public static float GetAxisRaw(string axisName)
        {
            return 0f;
        }

        internal static void BeginFrame()
        {
            s_Down.Clear();
            s_Down.UnionWith(s_Pending);
            s_Pending.Clear();
        }

        internal static void Reset()
        {
            s_Down.Clear();
            s_Pending.Clear();
            acceleration = Vector3.zero;
        }
    }

    public static class Debug
    {
        // A development build: dotnet's Debug configuration, the one `dotnet run` and `dotnet test` build.
        public static bool isDebugBuild
        {
#if DEBUG
            get { return true; }
#else
            get { return false; }
#endif
        }

        public static void Log(object message)
        {
            Engine.Print("" + message);
        }

        public static void LogWarning(object message)
        {
            Engine.Print("" + message);
        }

        public static void LogError(object message)
        {
            Engine.Print("" + message);
        }

        public static void LogException(Exception exception)
        {
            Engine.ExceptionCount++;
            string frame = (exception.StackTrace ?? "").Split('\n').FirstOrDefault() ?? "";
            Engine.Print(exception.GetType().Name + ": " + exception.Message + " " + frame.Trim());
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer, IPhonePlayer, LinuxPlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        // GAME_DATA_PATH points the preferences and downloads at another folder.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-data");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url)
        {
            Engine.Print("open URL " + url);
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.Print("quit");
            Engine.QuitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "prefs.json"); }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, object>();
                }
                return s_Values;
            }
        }

        internal static void Reload()
        {
            s_Values = null;
        }

        public static IEnumerable<KeyValuePair<string, object>> All()
        {
            return Values.OrderBy(p => p.Key, StringComparer.Ordinal).ToList();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return Values.TryGetValue(key, out v) && (v is long || v is int) ? Convert.ToInt32(v) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = (long)value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object v;
            return Values.TryGetValue(key, out v) && (v is double || v is float) ? Convert.ToSingle(v) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = (double)value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    // Thrown off Android, as the engine does there.
    public class AndroidJavaClass
    {
        public AndroidJavaClass(string className)
        {
            throw new Exception("AndroidJavaClass is only available on Android: " + className);
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> s_Registry = new List<KeyValuePair<string, Action>>();
        static readonly List<KeyValuePair<Scene, KeyValuePair<LoadSceneMode, AsyncOperation>>> s_Pending = new List<KeyValuePair<Scene, KeyValuePair<LoadSceneMode, AsyncOperation>>>();
        internal static readonly List<string> s_Loaded = new List<string>();
        static Scene s_Active;

        // The host's build settings: a scene's name and the code that builds its objects.
        public static void Register(string name, Action build)
        {
            s_Registry.RemoveAll(p => p.Key == name);
            s_Registry.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static IEnumerable<string> LoadedScenes()
        {
            return s_Loaded.ToList();
        }

        internal static void Reset()
        {
            s_Pending.Clear();
            s_Loaded.Clear();
            s_Active = new Scene();
        }

        public static Scene GetActiveScene()
        {
            return s_Active;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return Queue(s_Registry.FindIndex(p => p.Key == sceneName), sceneName, mode);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return Queue(sceneBuildIndex, "#" + sceneBuildIndex, mode);
        }

        static AsyncOperation Queue(int index, string label, LoadSceneMode mode)
        {
            if (index < 0 || index >= s_Registry.Count)
            {
                Debug.LogError("Scene '" + label + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            Scene scene = new Scene { name = s_Registry[index].Key, buildIndex = index };
            s_Pending.Add(new KeyValuePair<Scene, KeyValuePair<LoadSceneMode, AsyncOperation>>(scene, new KeyValuePair<LoadSceneMode, AsyncOperation>(mode, op)));
            return op;
        }

        // Loads the scenes asked for since the last frame: called by the player loop.
        public static void ProcessLoads()
        {
            while (s_Pending.Count > 0)
            {
                var load = s_Pending[0];
                s_Pending.RemoveAt(0);
                Scene scene = load.Key;
                if (load.Value.Key == LoadSceneMode.Single)
                {
                    Engine.UnloadAll();
                    s_Loaded.Clear();
                    s_Active = scene;
                }
                s_Loaded.Add(scene.name);
                Engine.BeginDefer();
                try
                {
                    s_Registry[scene.buildIndex].Value();
                }
                finally
                {
                    Engine.EndDefer();
                }
                load.Value.Value.Complete();
            }
        }
    }
}
