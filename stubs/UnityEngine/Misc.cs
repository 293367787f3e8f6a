// Stand-in for UnityEngine's art, sound, animation, rendering, collider and input types: blank named objects
// and plain state (no renderer, physics or audio output). Animation plays its clips' curves for real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; internal set; }

        public int height { get; internal set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>A render target (nothing is drawn into it).</summary>
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
    }

    public class Shader : Object
    {
        /// <summary>A blank shader of that name.</summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    /// <summary>A blank material named after its shader; no shader reads its values here.</summary>
    public class Material : Object
    {
        public Material(Shader shader)
        {
            name = shader?.name;
        }

        public int renderQueue { get; set; }

        public void SetFloat(string propertyName, float value)
        {
        }
    }

    /// <summary>Nothing is rendered: a blit draws nothing.</summary>
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }

    public class Renderer : Component
    {
        private Material m_material;

        /// <summary>The renderer's material: a blank one, made on first use.</summary>
        public Material sharedMaterial
        {
            get { return m_material ?? (m_material = new Material(null) { name = name }); }
        }

        public Material material
        {
            get { return sharedMaterial; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 offset;
        public Vector2 size;
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize;
        public float fieldOfView;
        public RenderTexture targetTexture;
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds of sound: 0 for the blank clips that stand for missing sound files.</summary>
        public float length
        {
            get { return 0f; }
        }
    }

    /// <summary>Plays nothing: Play marks it playing (until Stop, or the clip's end unless it loops) and logs the clip's name.</summary>
    public class AudioSource : Behaviour
    {
        private bool m_playing;
        private float m_start;
        private int m_frame;

        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public bool isPlaying
        {
            get { return m_playing && clip != null && (loop || Time.frameCount == m_frame || Time.time < m_start + clip.length); }
        }

        public void Play()
        {
            Begin(clip, "Play");
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Begin(oneShot, "PlayOneShot");
        }

        private void Begin(AudioClip what, string how)
        {
            m_playing = what != null;
            m_start = Time.time;
            m_frame = Time.frameCount;
            Debug.Log("AudioSource." + how + " " + (what != null ? what.name : "(no clip)"));
        }

        public void Stop()
        {
            m_playing = false;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Debug.Log("AudioSource.PlayClipAtPoint " + (clip != null ? clip.name : "(no clip)"));
        }
    }

    public class AudioListener : Behaviour
    {
    }

    /// <summary>
    /// No controller runs: the current state is the last trigger set, entered when it was set; a state
    /// plays for one second (normalizedTime 1 when done). Bools lead nowhere without a controller.
    /// </summary>
    public class Animator : Behaviour
    {
        private string m_state = "";
        private float m_stateStart;

        public void SetTrigger(string name)
        {
            m_state = name;
            m_stateStart = Time.time;
        }

        public void SetBool(string name, bool value)
        {
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(m_state, Time.time - m_stateStart);
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string m_name;

        internal AnimatorStateInfo(string name, float normalizedTime)
        {
            m_name = name;
            this.normalizedTime = normalizedTime;
        }

        public float normalizedTime { get; }

        public bool IsName(string name)
        {
            return m_name == name;
        }
    }

    /// <summary>How a clip ends: every clip here plays once.</summary>
    public enum WrapMode
    {
        Once,
    }

    public enum PlayMode
    {
        StopAll,
    }

    /// <summary>A clip of curves, each bound to a child path, a component type and a property ("localPosition.x", "m_Enabled"...).</summary>
    public class AnimationClip : Object
    {
        internal readonly List<(string path, Type type, string property, AnimationCurve curve)> m_curves = new List<(string, Type, string, AnimationCurve)>();

        public bool legacy { get; set; }

        /// <summary>The time of the last key of any curve.</summary>
        public float length
        {
            get
            {
                float end = 0f;
                foreach (var c in m_curves)
                {
                    end = Mathf.Max(end, c.curve.EndTime);
                }
                return end;
            }
        }

        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            m_curves.RemoveAll(c => c.path == relativePath && c.type == type && c.property == propertyName);
            if (curve != null)
            {
                m_curves.Add((relativePath, type, propertyName, curve));
            }
        }
    }

    /// <summary>
    /// Legacy animation: Play starts a clip added with AddClip; each frame (after Update) its curves are
    /// applied to the transform's local position and scale, Behaviour.enabled ("m_Enabled") and
    /// SpriteRenderer.color ("m_Color.a"), until the clip ends. A clip that was never added
    /// is only recorded as the last one asked for.
    /// </summary>
    public class Animation : Behaviour
    {
        private static readonly List<Animation> s_playing = new List<Animation>();
        private readonly Dictionary<string, AnimationClip> m_clips = new Dictionary<string, AnimationClip>();
        private AnimationClip m_current;
        private string m_currentName;
        private float m_start;

        public WrapMode wrapMode { get; set; }

        /// <summary>The name of the last clip Play was asked for.</summary>
        public string lastPlayed { get; private set; }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_clips[newName] = clip;
        }

        /// <summary>Plays the clip in place of the one playing (the only layer there is).</summary>
        public bool Play(string animation, PlayMode mode)
        {
            return Play(animation);
        }

        public bool Play(string animation)
        {
            lastPlayed = animation;
            if (!m_clips.TryGetValue(animation, out AnimationClip clip) || clip == null)
            {
                Stop();
                return false;
            }
            m_current = clip;
            m_currentName = animation;
            m_start = Time.time;
            if (!s_playing.Contains(this))
            {
                s_playing.Add(this);
            }
            Sample(0f);
            return true;
        }

        public bool IsPlaying(string name)
        {
            return m_current != null && m_currentName == name;
        }

        public void Stop()
        {
            m_current = null;
            m_currentName = null;
            s_playing.Remove(this);
        }

        public void Stop(string name)
        {
            if (m_currentName == name)
            {
                Stop();
            }
        }

        /// <summary>Moves every playing animation on to the current time (called once a frame by the host).</summary>
        internal static void AdvanceAll()
        {
            foreach (Animation anim in s_playing.ToArray())
            {
                if (anim.m_destroyed || anim.m_current == null || anim.m_current.m_destroyed)
                {
                    anim.Stop();
                    continue;
                }
                if (!anim.enabled || !anim.gameObject.activeInHierarchy)
                {
                    continue;
                }
                float t = Time.time - anim.m_start;
                float length = anim.m_current.length;
                bool end = t >= length;
                anim.Sample(end ? length : t);
                if (end)
                {
                    anim.Stop();
                }
            }
        }

        internal static void Clear()
        {
            s_playing.Clear();
        }

        private void Sample(float t)
        {
            foreach (var c in m_current.m_curves)
            {
                Transform target = string.IsNullOrEmpty(c.path) ? transform : transform.Find(c.path);
                if (target == null)
                {
                    continue;
                }
                float v = c.curve.Evaluate(t);
                string p = c.property;
                if (c.type == typeof(Transform))
                {
                    bool scale = p.StartsWith("m_LocalScale");
                    Vector3 vec = scale ? target.localScale : target.localPosition;
                    if (p.EndsWith(".x"))
                    {
                        vec.x = v;
                    }
                    else if (p.EndsWith(".y"))
                    {
                        vec.y = v;
                    }
                    else if (p.EndsWith(".z"))
                    {
                        vec.z = v;
                    }
                    if (scale)
                    {
                        target.localScale = vec;
                    }
                    else
                    {
                        target.localPosition = vec;
                    }
                }
                else if (p == "m_Enabled" && target.GetComponent(c.type) is Behaviour b)
                {
                    b.enabled = v != 0f;
                }
                else if (p == "m_Color.a" && target.GetComponent(c.type) is SpriteRenderer sr)
                {
                    sr.color.a = v;
                }
            }
        }
    }

    public enum KeyCode
    {
        Space,
    }

    /// <summary>There is no keyboard: no key is ever pressed.</summary>
    public static class Input
    {
        public static bool multiTouchEnabled { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }
    }

    /// <summary>The screen size (set by SetResolution; 450×800 until then).</summary>
    public static class Screen
    {
        public static int width { get; private set; } = 450;

        public static int height { get; private set; } = 800;

        public static int sleepTimeout { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("Handheld.Vibrate");
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Marks the namespace, which the code imports without using a type of it.</summary>
    public interface ISocialPlatform
    {
    }
}
