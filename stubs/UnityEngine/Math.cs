// stand-in for the unity engine: vectors, rotations, time and random numbers
using System;

namespace UnityEngine
{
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

        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public Vector3 normalized
        {
            get
            {
                Vector3 unit = this;
                unit.Normalize();
                return unit;
            }
        }

        public void Normalize()
        {
            float length = MathF.Sqrt(x * x + y * y + z * z);
            this = length > 1e-5f ? this / length : zero;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        // turns about z, then x, then y, in degrees
        public static Quaternion Euler(float x, float y, float z)
        {
            return Turn(0f, 1f, 0f, y) * Turn(1f, 0f, 0f, x) * Turn(0f, 0f, 1f, z);
        }

        private static Quaternion Turn(float axisX, float axisY, float axisZ, float degrees)
        {
            float half = degrees * MathF.PI / 360f, sin = MathF.Sin(half);
            return new Quaternion(axisX * sin, axisY * sin, axisZ * sin, MathF.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        // turns the vector: v + 2w(q x v) + 2q x (q x v)
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float tx = 2f * (q.y * v.z - q.z * v.y), ty = 2f * (q.z * v.x - q.x * v.z), tz = 2f * (q.x * v.y - q.y * v.x);
            return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
        }
    }

    public static class Mathf
    {
        // a critically damped spring toward target, solved over one frame, that never overshoots
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            // This stub uses omega = 4/smoothTime, an exact exponential and no speed cap. Unity's
            // SmoothDamp uses 2/smoothTime, a polynomial for the decay and a maxSpeed clamp, so
            // this version settles sooner.
            float omega = 4f / smoothTime, dt = Time.deltaTime, decay = MathF.Exp(-omega * dt);
            float offset = current - target, pull = currentVelocity + omega * offset;
            float next = (offset + pull * dt) * decay;
            currentVelocity = (currentVelocity - omega * pull * dt) * decay;
            if (next * offset < 0f)
            {
                next = 0f;
                currentVelocity = 0f;
            }
            return target + next;
        }
    }

    public static class Time
    {
        // a fixed step, so that a run repeats exactly
        public static float deltaTime => 1f / 60f;
    }

    public static class Random
    {
        /// <summary>
        /// A fixed seed of 1 makes every run draw the same sequence, unlike Unity's generator.
        /// NextDouble stays below 1, so maxInclusive itself is never returned, which Unity's float
        /// Range can return.
        /// </summary>
        private static System.Random seeded = new System.Random(1);

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)seeded.NextDouble() * (maxInclusive - minInclusive);
        }
    }
}
