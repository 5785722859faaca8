// Stand-in for the Unity engine's math types: the members the game calls, with the engine's rules
// (Euler angles applied z, then x, then y; ToString with one decimal).
using System;
using System.Globalization;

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

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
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

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);

        public static Vector3 operator +(Vector3 _a, Vector3 _b) => new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z);
        public static Vector3 operator -(Vector3 _a, Vector3 _b) => new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z);
        public static Vector3 operator *(Vector3 _a, float _d) => new Vector3(_a.x * _d, _a.y * _d, _a.z * _d);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        /// <summary>
        /// This constructor is private in this stub, unlike Unity, whose Quaternion has a public
        /// constructor taking x, y, z and w; outside this struct, a rotation comes only from Euler,
        /// Inverse or the default value.
        /// </summary>
        private Quaternion(float _x, float _y, float _z, float _w)
        {
            x = _x;
            y = _y;
            z = _z;
            w = _w;
        }

        public static Quaternion Euler(Vector3 _euler)
        {
            Quaternion qx = axis(_euler.x, 1f, 0f, 0f);
            Quaternion qy = axis(_euler.y, 0f, 1f, 0f);
            Quaternion qz = axis(_euler.z, 0f, 0f, 1f);
            return multiply(multiply(qy, qx), qz);
        }

        /// <summary>Degrees in [0, 360).</summary>
        public Vector3 eulerAngles
        {
            get
            {
                float ex = (float)Math.Asin(Math.Clamp(2f * (w * x - y * z), -1f, 1f));
                float ey = (float)Math.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y));
                float ez = (float)Math.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z));
                return new Vector3(degrees(ex), degrees(ey), degrees(ez));
            }
        }

        public static Quaternion Inverse(Quaternion _rotation)
        {
            return new Quaternion(-_rotation.x, -_rotation.y, -_rotation.z, _rotation.w);
        }

        public static Vector3 operator *(Quaternion _rotation, Vector3 _point)
        {
            Vector3 u = new Vector3(_rotation.x, _rotation.y, _rotation.z);
            Vector3 t = cross(u, _point) * 2f;
            return _point + t * _rotation.w + cross(u, t);
        }

        private static Quaternion axis(float _degrees, float _x, float _y, float _z)
        {
            float half = _degrees * Mathf.Deg2Rad * 0.5f;
            float sin = (float)Math.Sin(half);
            return new Quaternion(_x * sin, _y * sin, _z * sin, (float)Math.Cos(half));
        }

        private static Quaternion multiply(Quaternion _a, Quaternion _b)
        {
            return new Quaternion(_a.w * _b.x + _a.x * _b.w + _a.y * _b.z - _a.z * _b.y,
                                  _a.w * _b.y - _a.x * _b.z + _a.y * _b.w + _a.z * _b.x,
                                  _a.w * _b.z + _a.x * _b.y - _a.y * _b.x + _a.z * _b.w,
                                  _a.w * _b.w - _a.x * _b.x - _a.y * _b.y - _a.z * _b.z);
        }

        private static Vector3 cross(Vector3 _a, Vector3 _b)
        {
            return new Vector3(_a.y * _b.z - _a.z * _b.y, _a.z * _b.x - _a.x * _b.z, _a.x * _b.y - _a.y * _b.x);
        }

        private static float degrees(float _radians)
        {
            float value = _radians / Mathf.Deg2Rad % 360f;
            return value < 0f ? value + 360f : value;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float _r, float _g, float _b, float _a = 1f)
        {
            r = _r;
            g = _g;
            b = _b;
            a = _a;
        }

        public static Color white => new Color(1f, 1f, 1f);
        public static Color yellow => new Color(1f, 0.92f, 0.016f);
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
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180.0);

        public static float Abs(float _value) => Math.Abs(_value);
        public static int Clamp(int _value, int _min, int _max) => Math.Max(_min, Math.Min(_max, _value));
        public static int Min(int _a, int _b) => Math.Min(_a, _b);
        public static float Min(float _a, float _b) => Math.Min(_a, _b);
        public static float Sin(float _radians) => (float)Math.Sin(_radians);
        public static float Cos(float _radians) => (float)Math.Cos(_radians);
        public static float Tan(float _radians) => (float)Math.Tan(_radians);
        public static int FloorToInt(float _value) => (int)Math.Floor(_value);
    }

    public static class Random
    {
        private static readonly System.Random s_random = new System.Random();

        /// <summary>From _min up to, not including, _max.</summary>
        public static int Range(int _min, int _max)
        {
            return s_random.Next(_min, _max);
        }
    }
}
