/*
 * Stand-in for the Unity engine (not the engine itself): time, input, screen, saved preferences,
 * resources, cameras, the two physics queries the scripts use, bodies that move by their velocity
 * and gravity (no collision solver: contacts are sent by Host), an animator that keeps its
 * parameters and a state the host sets, audio that records what it played, and the UI, event and
 * scene types. Only the members the scripts in src/ call, plus what Host needs to play Unity's part.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; } = 0.02f;
    }

    /// <summary>
    /// Every button reports the same held flag, so the button index is ignored, unlike Unity, which
    /// tracks each mouse button separately.
    /// </summary>
    public static class Input
    {
        internal static bool held, released;
        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; internal set; }
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonUp(int button) => released;
        /// <summary>The host has no keyboard or joystick, so no axis is ever pressed.</summary>
        public static float GetAxisRaw(string axisName) => 0f;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public static class Debug
    {
        /// <summary>
        /// The message is dropped, unlike Unity, which writes it to the console.
        /// </summary>
        public static void Log(object message) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    /// <summary>Typed preferences in memory; kept in a plain text file when Host names one.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal static string file;

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(p => $"{p.Value.GetType().Name}\t{p.Key}\t{Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture)}"));
        }

        internal static void Load(string path)
        {
            values.Clear();
            file = path;
            if (path is null || !File.Exists(path))
                return;
            foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(l => l.Length == 3))
                values[line[1]] = line[0] == "Int32" ? int.Parse(line[2]) :
                    line[0] == "Single" ? float.Parse(line[2], System.Globalization.CultureInfo.InvariantCulture) : (object)line[2];
        }
    }

    /// <summary>Loads the placeholder art under Resources/: PNG textures and empty prefabs.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset))
                return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".png"))
            {
                byte[] png = File.ReadAllBytes(file + ".png");
                int Read(int at) => png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3];
                asset = new Texture2D(Read(16), Read(20)) { name = Path.GetFileName(path) };
            }
            else if (File.Exists(file + ".prefab"))
                asset = Engine.Asset(new GameObject(Path.GetFileName(path)));
            else
                return null;
            return loaded[path] = asset;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        /// <summary>
        /// The rect and pivot are ignored and the sprite keeps only the texture and its name,
        /// whereas a Unity sprite takes its area and pivot from them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture?.name };
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;
        readonly float startTime = Time.time;
        /// <summary>
        /// The value is true for duration seconds after the component is made, with no Play or
        /// Stop, unlike Unity, where it follows the system's play state.
        /// </summary>
        public bool isPlaying => Time.time - startTime < duration;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        /// <summary>Every clip this source was asked to play, in order; Host reads it.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void Play() => played.Add(clip);
        /// <summary>
        /// Stop does nothing here and the played list keeps its entries, unlike Unity, which halts
        /// the playing clip.
        /// </summary>
        public void Stop() { }
        public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name;
    }

    /// <summary>Keeps its parameters; no animation asset exists, so the host sets the state, or
    /// names the state that a bool leads to and leaves when it is cleared, as a controller would.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        internal readonly Dictionary<string, string> states = new Dictionary<string, string>();
        string state = "";
        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            if (states.TryGetValue(name, out string next) && (value || state == next))
                state = value ? next : "";
        }
        internal IEnumerable<string> TrueBools => bools.Where(b => b.Value).Select(b => b.Key);
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public void Play(string stateName) => state = stateName;
        /// <summary>
        /// The layer index is ignored and one state serves every layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    /// <summary>An orthographic camera looking along +z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect => (float)Screen.width / Screen.height;

        public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>
        /// Only the camera's position and orthographicSize are used, so its rotation and any
        /// perspective setting are ignored, unlike Unity.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((w.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, w.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum ForceMode2D { Force, Impulse }
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

    public class Collider : Behaviour { }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public class Rigidbody : Component, IBody
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool useGravity = true;
        public bool isKinematic;

        /// <summary>
        /// Every mode except Impulse divides by mass and scales by fixedDeltaTime, and velocity
        /// changes at once; in Unity, Acceleration and VelocityChange ignore mass, VelocityChange
        /// ignores the time step, and forces apply at the next physics step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += force / mass * (mode == ForceMode.Impulse ? 1f : Time.fixedDeltaTime);

        void IBody.Step(float dt)
        {
            if (isKinematic)
                return;
            if (useGravity)
                velocity += Physics.gravity * dt;
            transform.position += velocity * dt;
        }
    }

    public class Rigidbody2D : Component, IBody
    {
        public Vector2 velocity;
        public float mass = 1f;
        public float gravityScale = 1f;
        public bool simulated = true;
        public bool isKinematic;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (simulated)
                velocity += force / mass * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
        }

        void IBody.Step(float dt)
        {
            // Only FreezeAll stops the body, so FreezePositionX, FreezePositionY and
            // FreezeRotation have no effect, unlike Unity, which honours each flag.
            if (!simulated || constraints == RigidbodyConstraints2D.FreezeAll)
                return;
            if (!isKinematic)
                velocity += Physics2D.gravity * gravityScale * dt;
            transform.position += (Vector3)(velocity * dt);
        }
    }

    /// <summary>Plain geometric queries over the colliders present.</summary>
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// Layers are not filtered and boxes are treated as unrotated. A ray that starts inside a
        /// collider hits it: a box at distance 0, and a sphere where the ray leaves it. Unity
        /// reports no hit on a collider that contains the origin.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (Collider c in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled).ToList())
            {
                float? distance = c is SphereCollider s ? HitSphere(ray, s) : c is BoxCollider b ? HitBox(ray, b) : null;
                if (distance.HasValue && distance.Value <= best)
                {
                    best = distance.Value;
                    hitInfo = new RaycastHit { collider = c, distance = best, point = ray.origin + ray.direction * best };
                }
            }
            return hitInfo.collider != null;
        }

        static float? HitSphere(Ray ray, SphereCollider s)
        {
            Vector3 scale = s.transform.lossyScale;
            float r = s.radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
            Vector3 oc = ray.origin - (s.transform.position + s.center);
            float b = Vector3.Dot(oc, ray.direction), disc = b * b - (Vector3.Dot(oc, oc) - r * r);
            if (disc < 0)
                return null;
            float t = -b - (float)Math.Sqrt(disc);
            if (t < 0)
                t = -b + (float)Math.Sqrt(disc);
            return t < 0 ? null : t;
        }

        static float? HitBox(Ray ray, BoxCollider box)
        {
            Vector3 center = box.transform.position + box.center, half = Vector3.Scale(box.size, box.transform.lossyScale) / 2f;
            float near = 0, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { center.x - Math.Abs(half.x), center.y - Math.Abs(half.y), center.z - Math.Abs(half.z) };
            float[] hi = { center.x + Math.Abs(half.x), center.y + Math.Abs(half.y), center.z + Math.Abs(half.z) };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                        return null;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : null;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Engine.objects.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components).OfType<Collider2D>().FirstOrDefault(c => c.enabled && Overlaps(c, point, radius));

        static bool Overlaps(Collider2D c, Vector2 point, float radius)
        {
            Vector3 scale = c.transform.lossyScale;
            Vector2 center = (Vector2)c.transform.position + c.offset;
            if (c is CircleCollider2D circle)
                return Vector2.Distance(center, point) <= radius + circle.radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
            if (!(c is BoxCollider2D box))
                return false;
            float halfX = Math.Abs(box.size.x * scale.x) / 2, halfY = Math.Abs(box.size.y * scale.y) / 2;
            float dx = Math.Max(Math.Abs(point.x - center.x) - halfX, 0), dy = Math.Max(Math.Abs(point.y - center.y) - halfY, 0);
            return dx * dx + dy * dy <= radius * radius;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList())
                call();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string active = "";
        /// <summary>Like Unity, the scene changes at the end of the frame: every object not kept
        /// on load is destroyed, and the host builds the new scene's objects and wakes them. A name
        /// that the host has no scene for is an error.</summary>
        public static void LoadScene(string sceneName)
        {
            Host.Builder(sceneName);
            Engine.pendingScene = sceneName;
        }
        public static Scene GetActiveScene() => new Scene { name = active };
    }
}

namespace UnityEngine.EventSystems
{
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine.Events;

    public class EventSystem : Behaviour
    {
        static EventSystem current_;
        public static EventSystem current
        {
            // When none is set, an EventSystem object is created on demand, whereas Unity returns
            // null when the scene has none.
            get => current_ != null ? current_ : current_ = new GameObject("EventSystem").AddComponent<EventSystem>();
            set => current_ = value;
        }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }

    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

    public enum EventTriggerType { PointerClick, BeginDrag, EndDrag }

    /// <summary>Calls what the scene set for each pointer event on this object.</summary>
    public class EventTrigger : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IEndDragHandler
    {
        public class Entry
        {
            public EventTriggerType eventID;
            public UnityEvent callback = new UnityEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        void Execute(EventTriggerType id)
        {
            foreach (Entry entry in triggers.Where(e => e.eventID == id))
                entry.callback.Invoke();
        }

        public void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick);
        public void OnBeginDrag(PointerEventData eventData) => Execute(EventTriggerType.BeginDrag);
        public void OnEndDrag(PointerEventData eventData) => Execute(EventTriggerType.EndDrag);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        [SerializeField] private float m_FillAmount = 1f;
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Math.Clamp(value, 0f, 1f); }
        /// <summary>
        /// The body is empty, whereas Unity resizes the rect to the sprite's pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public string text = "";
    }
}
