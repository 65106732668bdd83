// Stand-in for the 2D game engine's components that src/ uses: the camera's viewport math, the
// circle trigger collider, and plain holders that keep what is set on them (no drawing, sound or
// physics). Own code written from those callers.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Orthographic: orthographicSize is half the height, aspect is width over height.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5f;
        public float aspect = 9f / 16f;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToViewportPoint(Vector3 world)
        {
            Vector3 at = transform.position;
            return new Vector3((world.x - at.x) / (2 * orthographicSize * aspect) + 0.5f, (world.y - at.y) / (2 * orthographicSize) + 0.5f, world.z - at.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 viewport)
        {
            Vector3 at = transform.position;
            return new Vector3(at.x + (viewport.x - 0.5f) * 2 * orthographicSize * aspect, at.y + (viewport.y - 0.5f) * 2 * orthographicSize, at.z + viewport.z);
        }
    }

    /// <summary>A trigger circle of radius around its object's position.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezeAll = 7 }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>Keeps what is set on it; AddForce changes velocity, nothing moves.</summary>
    public class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints;
        public float gravityScale = 1f;
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force * (mode == ForceMode2D.Impulse ? 1f : Time.deltaTime);
        }
    }

    public class HingeJoint2D : Component
    {
        public Rigidbody2D connectedBody;
    }

    /// <summary>A blank placeholder for art.</summary>
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class LineRenderer : Component
    {
        readonly Vector3[] points = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => points[index] = position;

        public Vector3 GetPosition(int index) => points[index];
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    /// <summary>Play remembers the state it was given.</summary>
    public class Animator : Component
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public string state;

        public void Play(string stateName) => state = stateName;
    }

    public class Canvas : Component { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<System.Action> listeners = new List<System.Action>();

            public void AddListener(System.Action listener) => listeners.Add(listener);

            public void Invoke() => listeners.ForEach(listener => listener());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only named by a using line in src/.</summary>
    public static class SceneManager { }
}
