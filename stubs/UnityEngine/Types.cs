// A plain stand-in for the Unity engine, not the engine itself: values, input, physics, camera, saved
// ints, and records of what played or was drawn in place of speakers and screen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityScript
{
	class Lang { }
}

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 up => new Vector2(0, 1);

		public void Set(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 operator *(Vector2 v, float k) => new Vector2(v.x * k, v.y * k);
		public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 right => new Vector3(1, 0, 0);
	}

	public struct Quaternion
	{
		public float z;
	}

	public struct Rect
	{
		/// <summary>
		/// The arguments are dropped, where a Unity Rect keeps its position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height) { }
	}

	public struct Color
	{
		/// <summary>
		/// Gives a default Color with no fields, where Unity's red has its red and alpha at 1.
		/// </summary>
		public static Color red => new Color();
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		/// <summary>
		/// Draws nothing here; Unity draws the ray in the editor's scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
	}

	public enum KeyCode { S, A, D, R }

	public static class Input
	{
		// The stand-in's own: the host holds and releases keys here.
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key);

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>
		/// Casts only against axis-aligned boxes and always skips triggers, where Unity hits
		/// trigger colliders by default and uses each collider's real shape and rotation.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			var hit = new RaycastHit2D();
			var best = float.MaxValue;
			foreach (var c in Engine.Live<Collider2D>())
			{
				if (c.isTrigger) continue;
				Vector2 p = c.transform.position;
				float lo = 0, hi = distance;
				for (int i = 0; i < 2; i++)
				{
					float o = i == 0 ? origin.x : origin.y, d = i == 0 ? direction.x : direction.y;
					float m = i == 0 ? p.x : p.y, h = (i == 0 ? c.size.x : c.size.y) / 2;
					if (d == 0) { if (Math.Abs(o - m) > h) hi = -1; continue; }
					float a = (m - h - o) / d, b = (m + h - o) / d;
					lo = Math.Max(lo, Math.Min(a, b));
					hi = Math.Min(hi, Math.Max(a, b));
				}
				if (lo <= hi && lo < best)
				{
					best = lo;
					hit.collider = c;
					hit.point = new Vector2(origin.x + direction.x * lo, origin.y + direction.y * lo);
				}
			}
			return hit;
		}
	}

	public class Rigidbody2D : Component
	{
		public float mass = 1, inertia = 1, angularVelocity;
		public Vector2 velocity;

		public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x / mass * Time.deltaTime, velocity.y + force.y / mass * Time.deltaTime);

		public void AddTorque(float torque) => angularVelocity += torque / inertia * Time.deltaTime;
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(Collider2D o)
		{
			Vector2 a = transform.position, b = o.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => Engine.Live<Camera>().FirstOrDefault();
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public class Animation : Behaviour
	{
		public void Play() => Play("default");

		public void Play(string name) => gameObject.played.Add(name);
	}

	public class AudioSource : Behaviour
	{
		public void Play() => gameObject.played.Add("sound");

		public void PlayOneShot(AudioClip clip) => gameObject.played.Add(clip.name);
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class Texture2D : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture2D image) => Engine.drawing.drawn = image.name + " at " + Engine.angle + "°";
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => Engine.angle = angle;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
