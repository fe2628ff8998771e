// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run outside Unity.
// Camera, physics, animation, sprites, sound and UI components; drawing and sound output are not done.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An orthographic view of a fixed 1920 x 1080 screen.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3((d.x / (2 * orthographicSize * 16 / 9) + 0.5f) * 1920, (d.y / (2 * orthographicSize) + 0.5f) * 1080, d.z);
        }
    }

    /// <summary>
    /// An axis-aligned box of the given size around its object, scaled with it.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = Vector2.one;

        internal bool Overlaps(Collider2D other)
        {
            Vector3 d = transform.position - other.transform.position;
            Vector3 s = transform.localScale;
            Vector3 o = other.transform.localScale;
            return System.Math.Abs(d.x) * 2 < System.Math.Abs(size.x * s.x) + System.Math.Abs(other.size.x * o.x)
                && System.Math.Abs(d.y) * 2 < System.Math.Abs(size.y * s.y) + System.Math.Abs(other.size.y * o.y);
        }

        public bool IsTouching(Collider2D other)
        {
            return Engine.touching.Contains((this, other)) || Engine.touching.Contains((other, this));
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void MovePosition(Vector2 position)
        {
            transform.position = position;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        internal override void Cloned()
        {
            parameters = new Dictionary<string, object>(parameters);
        }

        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) ? (int)v : 0;
        public void SetInteger(string name, int value) => parameters[name] = value;
    }

    public class StateMachineBehaviour : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public bool enabled = true;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>
    /// Plays nothing aloud: it is playing from Play until its clip's length has run at its pitch.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        float playedAt = -1;

        public bool isPlaying => playedAt >= 0 && clip && Time.time - playedAt < clip.length / pitch;

        public void Play()
        {
            playedAt = Time.time;
        }
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1;

        public void SetAlpha(float alpha) => this.alpha = alpha;
        public float GetAlpha() => alpha;
    }

    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>
    /// onClick is the handler that the host's scene wires to the button.
    /// </summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
        public System.Action onClick;
    }
}
