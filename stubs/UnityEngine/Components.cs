// Engine stand-in: rendering, audio, animation and web parts: state only, nothing is drawn or heard.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public partial class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public partial class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public partial class MeshRenderer : Renderer
    {
    }

    public partial class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public partial class Camera : Behaviour
    {
        /// <summary>
        /// New cameras are orthographic in this stub, while a new camera in Unity uses perspective
        /// projection.
        /// </summary>
        public bool orthographic = true;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public partial class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public partial class Texture2D : Texture
    {
        public byte[] data;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // Takes the size from the image's header, PNG or JPEG, as the engine resizes the texture to the image.
        public bool LoadImage(byte[] bytes)
        {
            // Any non-empty array counts as loaded and no pixels are decoded, whereas Unity's
            // LoadImage returns false for bytes it cannot decode as PNG or JPG.
            data = bytes;
            if (bytes == null || bytes.Length < 24)
            {
                return bytes != null && bytes.Length > 0;
            }
            if (bytes[0] == 0x89 && bytes[1] == 'P')
            {
                width = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16));
                height = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20));
            }
            for (int i = 2; bytes[0] == 0xFF && bytes[1] == 0xD8 && i + 9 < bytes.Length; i += 2 + BinaryPrimitives.ReadUInt16BigEndian(bytes.AsSpan(i + 2)))
            {
                // a start-of-frame marker holds the height, then the width
                if (bytes[i + 1] >= 0xC0 && bytes[i + 1] <= 0xC3)
                {
                    height = BinaryPrimitives.ReadUInt16BigEndian(bytes.AsSpan(i + 5));
                    width = BinaryPrimitives.ReadUInt16BigEndian(bytes.AsSpan(i + 7));
                    break;
                }
            }
            return true;
        }
    }

    public partial class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot argument is dropped here, while a sprite created in Unity keeps it as its
            // pivot.
            return new Sprite { texture = texture, rect = rect, name = texture.name };
        }
    }

    public partial class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public AudioClip lastPlayed;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop is called, because no clip time passes in this stub;
            // in Unity it turns false by itself when a clip that does not loop ends.
            isPlaying = clip != null;
            lastPlayed = clip;
            if (clip != null)
            {
                Engine.Print("sound " + clip.name);
            }
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            lastPlayed = clip;
            if (clip != null)
            {
                Engine.Print("sound " + clip.name);
            }
        }
    }

    public partial class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_Parameters = new Dictionary<int, object>();

        public static int StringToHash(string name)
        {
            int hash = 23;
            foreach (char c in name)
            {
                hash = hash * 31 + c;
            }
            return hash;
        }

        public void SetFloat(int id, float value)
        {
            m_Parameters[id] = value;
        }

        public void SetBool(int id, bool value)
        {
            m_Parameters[id] = value;
        }
    }

    public partial class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public static class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                // Only public instance fields are serialized here, while Unity's JsonUtility also
                // writes and reads private fields marked SerializeField.
                return objectType.GetFields(BindingFlags.Instance | BindingFlags.Public).Cast<MemberInfo>().ToList();
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, s_Settings);
        }

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, s_Settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, s_Settings);
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            m_Fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    // A real HTTP call; HttpClient honours HTTP_PROXY.
    public class WWW
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task m_Task;

        public string url { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }

        public string text
        {
            get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); }
        }

        // A coroutine that yields the call goes on in the next frame with the answer (or the error).
        internal bool Wait()
        {
            m_Task.Wait();
            return true;
        }

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            m_Task = Fetch(form);
        }

        async Task Fetch(WWWForm form)
        {
            try
            {
                HttpResponseMessage response = form == null
                    ? await s_Client.GetAsync(url).ConfigureAwait(false)
                    : await s_Client.PostAsync(url, new FormUrlEncodedContent(form.m_Fields)).ConfigureAwait(false);
                bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
        }
    }
}

namespace UnityEngine.Video
{
    public enum VideoSource
    {
        Url
    }

    public enum VideoAudioOutputMode
    {
        None
    }

    public partial class VideoPlayer : Behaviour
    {
        public VideoSource source;
        public string url;
        /// <summary>
        /// This flag is only stored, and nothing starts the video by itself, unlike Unity, where
        /// the player starts on its own when this is set.
        /// </summary>
        public bool playOnAwake = true;
        public bool waitForFirstFrame = true;
        public bool isLooping;
        public VideoAudioOutputMode audioOutputMode;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Print("video " + url);
        }
    }
}
