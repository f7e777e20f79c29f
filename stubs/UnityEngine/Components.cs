// Stand-in for the Unity engine (see Engine.cs): the value types and components the game's
// scripts use. Nothing renders, plays sound or simulates physics: each holds what is set on it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        // t is clamped to 0..1.
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 gap = target - current;
            float distance = (float)Math.Sqrt(gap.x * gap.x + gap.y * gap.y + gap.z * gap.z);
            return distance <= maxDistanceDelta ? target : current + gap * (maxDistanceDelta / distance);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1); }
        }

        public static Color red
        {
            get { return new Color(1, 0, 0); }
        }
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash;
    }

    // Keeps the parameters set on it; it plays no states, so the current state's hash is 0.
    public class Animator : Component
    {
        private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetTrigger(string name)
        {
            // The trigger stays set until SetBool clears it, since nothing here consumes it,
            // unlike Unity, where a transition that uses a trigger resets it.
            parameters[name] = true;
        }

        // Reads a bool, or whether a trigger was set.
        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool value) && value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }

        public static int StringToHash(string name)
        {
            // This is its own string hash, not Unity's, so its numbers match only other hashes
            // made by this stub.
            int hash = 17;
            foreach (char c in name)
            {
                hash = hash * 31 + c;
            }
            return hash;
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
        public string sortingLayerName = "Default";
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collider : Component
    {
    }

    public class Collider2D : Component
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    // What OnCollisionEnter2D receives: the other object.
    public class Collision2D
    {
        public GameObject gameObject;
    }

    public enum ForceMode
    {
        Force,
        Impulse
    }

    // A body of mass 1: an impulse adds to its velocity.
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // The mode is ignored, so Force adds the whole vector at once, as Impulse does, unlike
            // Unity, which scales a Force by the step and the mass.
            velocity += force;
        }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public Vector2 velocity;
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
        public float orthographicSize = 5;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    // The value stays within minValue..maxValue.
    public class Slider : MonoBehaviour
    {
        public float minValue;
        public float maxValue = 1;
        private float sliderValue;

        public float value
        {
            get { return sliderValue; }
            set { sliderValue = Math.Clamp(value, minValue, maxValue); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
