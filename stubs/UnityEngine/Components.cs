// Stand-in for the Unity engine's sound, particle, render and physics components. Sounds and
// particles are play / stop state only; colliders are boxes for EngineHost's plain physics.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        public int sortingOrder;
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Vector2 GetTextureOffset(string name)
        {
            offsets.TryGetValue(name, out Vector2 offset);
            return offset;
        }

        public void SetTextureOffset(string name, Vector2 offset)
        {
            offsets[name] = offset;
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public class Rigidbody : Component
    {
    }

    public class Collider2D : Component
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    /// <summary>
    /// A line through its points; it overlaps as the box around them.
    /// </summary>
    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };
    }

    /// <summary>
    /// One that is not kinematic falls under gravity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        internal float fallSpeed;
    }
}
