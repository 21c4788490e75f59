// Stand-in for the Unity engine: the vectors, Mathf and Color that the scripts use.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 right => new Vector2(1, 0);
    public static Vector2 left => new Vector2(-1, 0);
    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    /// <summary>
    /// Exact per-component equality; Unity's == counts vectors within a small distance as equal.
    /// </summary>
    public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 d = target - current;
        float distance = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        return distance <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / distance);
    }
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
    public static float Sign(float f) => f >= 0 ? 1 : -1;
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

    // A critically damped step over Time.deltaTime: settles in about smoothTime, never overshoots.
    public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
    {
        // Unlike Unity, smoothTime gets no small positive minimum and there is no maxSpeed, so a
        // smoothTime of 0 makes omega infinite.
        float omega = 2f / smoothTime, change = current - target;
        float temp = (currentVelocity + omega * change) * Time.deltaTime, decay = MathF.Exp(-omega * Time.deltaTime);
        currentVelocity = (currentVelocity - omega * temp) * decay;
        float result = target + (change + temp) * decay;
        if ((target > current) == (result > target))
        {
            currentVelocity = 0;
            return target;
        }
        return result;
    }
}

/// <summary>
/// Prints in the record's form, Color { r = ... }, not Unity's RGBA(...); PathPreview matches that
/// form.
/// </summary>
public record struct Color(float r, float g, float b, float a)
{
    public static Color cyan => new Color(0, 1, 1, 1);
    public static Color red => new Color(1, 0, 0, 1);
    public static Color white => new Color(1, 1, 1, 1);
}
