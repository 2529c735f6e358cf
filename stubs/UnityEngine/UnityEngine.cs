// Stand-in for the Unity engine: only the members that MainCamera and its host call
using System;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class MonoBehaviour
{
    public Transform transform = new Transform();

    public object SendMessage(string methodName, object value = null){
        // Returns the method's result, or null if there is none or it returns void; Unity's
        // SendMessage returns void and logs an error without a receiver.
        return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, value == null ? null : new[] { value });
    }
}

public class GameObject { public Transform transform = new Transform(); }

public class Transform
{
    public Quaternion rotation = new Quaternion(0f, 0f, 0f, 1f);
    /// <summary>
    /// Separate fields here; Unity derives position from localPosition and the parents.
    /// </summary>
    public Vector3 position;
    public Vector3 localPosition;
}

public struct Quaternion(N.Quaternion value)
{
    public N.Quaternion value = value;
    public Quaternion(float x, float y, float z, float w) : this(new N.Quaternion(x, y, z, w)) {}

    public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(N.Quaternion.CreateFromAxisAngle(axis.value, angle * MathF.PI / 180f));
    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0f, 1f)));
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.value * b.value);
}

public struct Vector3(N.Vector3 value)
{
    public N.Vector3 value = value;
    public Vector3(float x, float y, float z) : this(new N.Vector3(x, y, z)) {}

    public static Vector3 left => new Vector3(-1f, 0f, 0f);
    public static Vector3 up => new Vector3(0f, 1f, 0f);

    // Turns along the arc and interpolates the length; a straight line where there is no arc
    public static Vector3 Slerp(Vector3 a, Vector3 b, float t){
        t = Math.Clamp(t, 0f, 1f);
        float lengthA = a.value.Length(), lengthB = b.value.Length();
        float angle = MathF.Acos(N.Vector3.Dot(a.value, b.value) / (lengthA * lengthB));
        float sin = MathF.Sin(angle);
        if (!(sin > 1e-6f)) { // or NaN: a zero vector, or parallel past rounding
            return new Vector3(N.Vector3.Lerp(a.value, b.value, t));
        }
        N.Vector3 direction = a.value / lengthA * MathF.Sin((1f - t) * angle) + b.value / lengthB * MathF.Sin(t * angle);
        return new Vector3(direction / sin * (lengthA + (lengthB - lengthA) * t));
    }

    public override string ToString() => $"({value.X:F2}, {value.Y:F2}, {value.Z:F2})";
}

public static class Application { public static int targetFrameRate; }
/// <summary>
/// Settable here, as is Screen below; both are read-only in Unity.
/// </summary>
public static class Time { public static float deltaTime; }
public static class Screen { public static int width, height; }
public class WaitForSeconds(float seconds) { public float seconds = seconds; }
