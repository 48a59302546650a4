// Stand-in for Unity's value types and maths helpers: only what the game's scripts call.
// Quaternion holds a turn about z, the only turn the game makes.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float _x, float _y)
        {
            x = _x;
            y = _y;
        }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }

        public static implicit operator Vector2(Vector3 _v)
        {
            return new Vector2(_v.x, _v.y);
        }

        public static implicit operator Vector3(Vector2 _v)
        {
            return new Vector3(_v.x, _v.y, 0f);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float _x, float _y, float _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        // The unsigned angle between two vectors, in degrees.
        public static float Angle(Vector3 _from, Vector3 _to)
        {
            float denominator = _from.magnitude * _to.magnitude;
            if (denominator < 1e-15f)
            {
                return 0f;
            }
            float cos = (_from.x * _to.x + _from.y * _to.y + _from.z * _to.z) / denominator;
            return (float)(Math.Acos(Math.Max(-1f, Math.Min(1f, cos))) * 180.0 / Math.PI);
        }

        public static Vector3 operator +(Vector3 _a, Vector3 _b)
        {
            return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z);
        }

        public static Vector3 operator -(Vector3 _a, Vector3 _b)
        {
            return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z);
        }

        public static Vector3 operator *(Vector3 _a, float _d)
        {
            return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d);
        }

        public static Vector3 operator /(Vector3 _a, float _d)
        {
            return new Vector3(_a.x / _d, _a.y / _d, _a.z / _d);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        private float m_Z;

        /// <summary>
        /// Only the z angle is kept and x and y are ignored, unlike Unity, which combines all three
        /// turns; eulerAngles likewise gives 0 for x and y.
        /// </summary>
        public static Quaternion Euler(float _x, float _y, float _z)
        {
            Quaternion q = new Quaternion();
            q.m_Z = _z;
            return q;
        }

        // Unity gives each angle within 0..360.
        public Vector3 eulerAngles
        {
            get { return new Vector3(0f, 0f, ((m_Z % 360f) + 360f) % 360f); }
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float _x, float _y, float _width, float _height)
        {
            x = _x;
            y = _y;
            width = _width;
            height = _height;
        }

        public override string ToString()
        {
            return string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180.0);

        public static float Abs(float _f)
        {
            return Math.Abs(_f);
        }

        public static float Cos(float _f)
        {
            return (float)Math.Cos(_f);
        }

        public static float Sin(float _f)
        {
            return (float)Math.Sin(_f);
        }
    }

    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        // The maximum is excluded; an empty range gives the minimum.
        public static int Range(int _min, int _max)
        {
            return _max <= _min ? _min : s_Random.Next(_min, _max);
        }

        // Both ends are included.
        public static float Range(float _min, float _max)
        {
            return _min + (float)s_Random.NextDouble() * (_max - _min);
        }
    }
}
