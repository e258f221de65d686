// Stand-in for Unity's Rigidbody2D (the host engine is not rebuilt): a body that keeps its
// velocity and moves its transform by it each fixed step, pulled by gravity when dynamic. There
// is no collision response; contacts are the host's (Engine.Touch).
using System;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1,
        Static = 2
    }

    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4,
        FreezeAll = 7
    }

    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        /// <summary>Degrees per second about z.</summary>
        public float angularVelocity { get; set; }

        public float mass { get; set; } = 1f;

        public float gravityScale { get; set; } = 1f;

        public RigidbodyType2D bodyType { get; set; }

        public bool isKinematic
        {
            get => bodyType == RigidbodyType2D.Kinematic;
            set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
        }

        public RigidbodyConstraints2D constraints { get; set; }

        public bool simulated { get; set; } = true;

        /// <summary>Only a dynamic body takes forces: a force acts over the next fixed step, an
        /// impulse at once.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                velocity += force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f);
            }
        }

        /// <summary>As AddForce, about z; the body's inertia is taken as its mass (there are no
        /// shapes to weigh).</summary>
        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                angularVelocity += torque / mass * Mathf.Rad2Deg * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f);
            }
        }

        // One fixed step of dt seconds, run by Physics2D.Step.
        internal void Step(float dt)
        {
            if (!simulated || bodyType == RigidbodyType2D.Static)
            {
                return;
            }
            Vector2 v = velocity;
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                v += Physics2D.gravity * gravityScale * dt;
            }
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
            {
                v.x = 0f;
            }
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
            {
                v.y = 0f;
            }
            if ((constraints & RigidbodyConstraints2D.FreezeRotation) != 0)
            {
                angularVelocity = 0f;
            }
            velocity = v;
            transform.position += (Vector3)(v * dt);
            if (angularVelocity != 0f)
            {
                transform.Rotate(0f, 0f, angularVelocity * dt, Space.World);
            }
        }
    }
}
