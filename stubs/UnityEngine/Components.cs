// Stand-ins for the engine's built-in components and assets (sprites, renderers, animation,
// audio, 2D physics, camera, canvas group): they keep state and report instead of drawing or playing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Blank placeholder art, known by its name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    /// <summary>Volume is kept between 0 and 1, as the engine keeps it; playing is reported.</summary>
    public class AudioSource : Behaviour
    {
        [SerializeField] private float m_Volume = 1f;
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public float volume
        {
            get => m_Volume;
            set => m_Volume = value < 0 ? 0 : value > 1 ? 1 : value;
        }

        public void Play()
        {
            isPlaying = clip != null;
            Engine.Report("music: " + (clip != null ? clip.name : "none"));
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip sound)
        {
            if (sound == null) { Engine.Report("error: PlayOneShot was called with a null AudioClip"); return; }
            Engine.Report("sound: " + sound.name);
        }
    }

    /// <summary>Moves by its velocity every fixed step; there are no collisions.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>Triggers are delivered by the host, not found by overlap.</summary>
    public class Collider2D : Behaviour { }

    /// <summary>An orthographic camera of size 5 on a 1920 x 1080 screen.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 1920, pixelHeight = 1080;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = pixelHeight / (2 * orthographicSize);
            Vector3 local = position - transform.position;
            return new Vector3(pixelWidth / 2f + local.x * pixelsPerUnit, pixelHeight / 2f + local.y * pixelsPerUnit, local.z);
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
    }
}
