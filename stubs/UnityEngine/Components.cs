// Stand-in for the Unity engine's built-in components and assets: physics bodies, colliders,
// animator, audio, particles, renderer, Resources and JsonUtility, and the UI, audio mixer,
// event system and ads namespaces. Only the members that src/ and the example call; nothing is
// drawn, played or simulated beyond what the scripts read back.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponentAttribute : Attribute
    {
        public RequireComponentAttribute(Type requiredComponent) { }
    }

    /// <summary>Mass 1, no gravity or contacts: forces change the velocity, and each fixed step moves the body by it.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>Relative to the body; the stand-in's bodies are not turned, so it is applied as is.</summary>
        public void AddRelativeForce(Vector3 force) => velocity += force * Engine.FrameTime;
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collision(Collider collider) => this.collider = collider;
        public Collider collider { get; }
    }

    /// <summary>The stand-in animator has no states, so no name matches.</summary>
    public struct AnimatorStateInfo
    {
        public bool IsName(string name) => false;
    }

    /// <summary>Keeps the parameters that are set; it has no states or transitions, so no state is current.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string parameter, bool value) => bools[parameter] = value;
        public void SetTrigger(string parameter) { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
    }

    /// <summary>Plays nothing; counts how often it was asked to.</summary>
    public class AudioSource : Behaviour
    {
        public int timesPlayed;
        public void Play() => timesPlayed++;
    }

    /// <summary>Shows nothing; nothing reads it back.</summary>
    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    /// <summary>The game's art and prefabs are not here: each load gives a blank placeholder of the type, named by the path's last part.</summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            var asset = systemTypeInstance == typeof(GameObject)
                ? new GameObject(null, false)
                : (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            return asset;
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
    }

    /// <summary>Public fields as JSON; fields missing from the text keep their initial values.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Keeps the exposed parameters' values; mixes no sound.</summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Only named by a using in src/; no UI events are sent.</summary>
    public class EventSystem : Behaviour { }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Stand-in for the ad service: it shows nothing and says so.</summary>
    public static class Advertisement
    {
        public static void Show() => Console.WriteLine("Ad shown (ad service stand-in)");
    }
}
