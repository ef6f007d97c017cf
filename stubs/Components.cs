// Engine stand-in (not the engine): the components that the game's scripts use. They hold their
// values; what is played or asked is counted and logged, and nothing is drawn or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public int playCount;
        /// <summary>
        /// Stays true from Play until Stop is called; in Unity isPlaying is read-only and turns
        /// false by itself when the clip ends.
        /// </summary>
        public bool isPlaying;

        public void Play()
        {
            playCount++;
            isPlaying = true;
            Debug.Log("AudioSource.Play " + name);
        }
        public void Stop()
        {
            isPlaying = false;
            Debug.Log("AudioSource.Stop " + name);
        }
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { public Vector3 size = Vector3.one; }
    public class SphereCollider : Collider { public float radius = 0.5f; }

    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
    }

    /// <summary>No physics: the values are held, and a force changes velocity for one fixed step.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public RigidbodyConstraints constraints;
        public bool useGravity = true;
        public bool freezeRotation;

        /// <summary>
        /// In Unity the default force mode divides by mass and takes effect in the physics step;
        /// here force times fixedDeltaTime is added to velocity at once, mass is ignored, and
        /// nothing moves the body.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddTorque(Vector3 torque) { angularVelocity += torque * Time.fixedDeltaTime; }
    }

    /// <summary>A contact, made by the host for OnCollisionEnter.</summary>
    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class Material
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public string sortingLayerName = "Default";
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class CanvasGroup : Behaviour { public float alpha = 1; public bool interactable = true, blocksRaycasts = true; }
    public class Animator : Behaviour { public float speed = 1; }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationState { public WrapMode wrapMode; }

    /// <summary>Keeps the clip asked for; a clip plays until another is asked.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;

        public AnimationState this[string clip] => states.TryGetValue(clip, out var s) ? s : states[clip] = new AnimationState();
        public bool IsPlaying(string clip) => playing == clip;
        /// <summary>
        /// Always returns true; Unity returns false when the clip cannot be played.
        /// </summary>
        public bool Play(string clip)
        {
            playing = clip;
            Debug.Log("Animation.Play " + clip);
            return true;
        }
        public void CrossFade(string clip) { playing = clip; }
    }

    public class ParticleSystem : Component
    {
        public int playCount;

        public void Play()
        {
            playCount++;
            Debug.Log("ParticleSystem.Play " + name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
}

namespace UnityEngine.Analytics
{
    /// <summary>Stand-in for the analytics service: each event is logged and kept for a reader.</summary>
    public static class Analytics
    {
        public static readonly List<(string name, IDictionary<string, object> values)> events = new List<(string, IDictionary<string, object>)>();

        /// <summary>
        /// Only records and logs the event; Unity's CustomEvent returns a result and sends the data
        /// to the service.
        /// </summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            events.Add((customEventName, eventData));
            Debug.Log("Analytics " + customEventName + ": " + string.Join(", ", System.Linq.Enumerable.Select(eventData, p => p.Key + "=" + p.Value)));
        }
    }
}
