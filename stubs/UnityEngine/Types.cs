// Stand-in for the Unity engine's value types and built-in components, only the members the game's
// scripts use; sound, animation and drawing only record what they were asked to do.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 ClampMagnitude(Vector3 vector, float maxLength) =>
            vector.magnitude > maxLength ? vector * (maxLength / vector.magnitude) : vector;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
    }

    public class Transform : Component
    {
        public Vector3 position, localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// This is the same field as position. In Unity they differ once an object has a parent,
        /// and here objects have none.
        /// </summary>
        public Vector3 localPosition { get => position; set => position = value; }

        // Moves along the object's own axes.
        public void Translate(Vector3 translation) => position = position + Turn(localEulerAngles, translation);

        /// <summary>
        /// Angles are simply added. Unity's Rotate composes rotations in local space, which gives
        /// other angles once more than one axis is turned.
        /// </summary>
        public void Rotate(Vector3 eulers) => localEulerAngles = localEulerAngles + eulers;

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float toDegrees = 180 / MathF.PI;
            localEulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees, MathF.Atan2(d.x, d.z) * toDegrees, 0);
        }

        // Turns v by Euler angles in degrees, about z, then x, then y, as the engine does.
        internal static Vector3 Turn(Vector3 euler, Vector3 v)
        {
            float toRadians = MathF.PI / 180;
            float c = MathF.Cos(euler.z * toRadians), s = MathF.Sin(euler.z * toRadians);
            v = new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
            c = MathF.Cos(euler.x * toRadians); s = MathF.Sin(euler.x * toRadians);
            v = new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
            c = MathF.Cos(euler.y * toRadians); s = MathF.Sin(euler.y * toRadians);
            return new Vector3(v.x * c + v.z * s, v.y, -v.x * s + v.z * c);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public Collider collider;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool playOnAwake = true;
        public bool isPlaying;
        public int plays;
        public AudioClip lastPlayed;

        /// <summary>
        /// Play only counts and records, and isPlaying stays true until Stop. In Unity it turns
        /// false when the clip ends.
        /// </summary>
        public void Play() => PlayOneShot(clip);

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip)
        {
            isPlaying = true;
            plays++;
            lastPlayed = clip;
        }
    }

    public class Animation : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class GUIText : Component
    {
        public string text;
        public int fontSize;
        public Material material = new Material();
    }

    public class GUIStyle
    {
        public int fontSize;
        public string name;
    }
}
