// Stand-in for the game engine's value types, components and UI that the scripts use (not the
// engine): there is no renderer, sound device, physics solver or vibration motor behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable sizes in this stub; in Unity these are read-only and report the real
        /// screen or window.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>The scene's touch plane lies at z = 0: the hit is where the ray crosses it.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float t = ray.direction.z == 0 ? -1 : -ray.origin.z / ray.direction.z;
            if (t < 0) return false;
            hit.point = ray.origin + ray.direction * t;
            return true;
        }
    }

    /// <summary>An orthographic camera looking along +z.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f;
        /// <summary>
        /// Gives whichever Camera the search finds, unlike Unity's Camera.main, which gives the
        /// first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();
        float Height => orthographicSize * 2f;
        float Width => Height * Screen.width / Screen.height;

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (v.x - 0.5f) * Width, p.y + (v.y - 0.5f) * Height, p.z + v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
        internal bool Sees(Vector3 w) =>
            Math.Abs(w.x - transform.position.x) <= Width / 2 && Math.Abs(w.y - transform.position.y) <= Height / 2;
    }

    public class Animator : Component
    {
        Dictionary<int, bool> bools = new Dictionary<int, bool>();
        /// <summary>
        /// Uses string.GetHashCode, which on .NET Core can change from one process to the next,
        /// while Unity's StringToHash gives the same number for a name on every run.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();
        public void SetBool(int id, bool value) => bools[id] = value;
        public bool GetBool(int id) => bools.TryGetValue(id, out bool value) && value;
        internal override void Cloned() => bools = new Dictionary<int, bool>(bools);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>One physics step of 0.02 s on a mass of 1: the velocity grows by force x 0.02.</summary>
        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
    }

    public class SpriteRenderer : Component
    {
        internal bool visible;
        public Color color;
    }

    public class EdgeCollider2D : Component { }
    public class ParticleSystem : Component { }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        float level = 1f;
        public float pitch = 1f;
        public bool mute;
        public float volume { get => level; set => level = Math.Clamp(value, 0f, 1f); }
        public void PlayOneShot(AudioClip clip) { }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Handheld
    {
        public static void Vibrate() { }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// One fixed text here, where Unity reports an identifier of the actual device, so every
        /// test's player shares one online path.
        /// </summary>
        public static string deviceUniqueIdentifier => "this-device";
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// Always returns true and measures the point from rect.position, ignoring rotation, scale
        /// and pivot; Unity maps the point through the rect's full transform and returns false when
        /// it misses the rect's plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam == null ? screenPoint : cam.ScreenToWorldPoint(screenPoint);
            localPoint = new Vector2(world.x - rect.position.x, world.y - rect.position.y);
            return true;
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
        public Color color = new Color(1, 1, 1);
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Slider : Component
    {
        float current;
        public float value { get => current; set => current = Math.Clamp(value, 0f, 1f); }
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action listeners;
            public void AddListener(Action call) => listeners += call;
            public void RemoveAllListeners() => listeners = null;
            public void Invoke() => listeners?.Invoke();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.Purchasing
{
    // Only the namespace is used: nothing in the scripts calls into in-app purchasing.
    public static class PurchasingNamespace { }
}
