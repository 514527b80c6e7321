// A plain stand-in for the part of Unity's API that this project calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 right = new Vector3(1, 0, 0);
		public static Vector3 down = new Vector3(0, -1, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return a * -1;
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return $"({x:F2}, {y:F2}, {z:F2})";
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Stored as set, so angles are never wrapped into 0 to 360 as Unity's eulerAngles are.
		/// </summary>
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red = new Color(1, 0, 0, 1);

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Material
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color color)
		{
			colors[name] = color;
		}

		public Color GetColor(string name)
		{
			return colors.GetValueOrDefault(name);
		}
	}

	public class GameObject
	{
		public static List<GameObject> all = new List<GameObject>();
		public string name;
		public bool activeSelf = true;
		public int layer;
		public float radius; // its sphere collider's, 0 for none
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 forward
		{
			get
			{
				float x = rotation.eulerAngles.x * MathF.PI / 180, y = rotation.eulerAngles.y * MathF.PI / 180;
				return new Vector3(MathF.Cos(x) * MathF.Sin(y), -MathF.Sin(x), MathF.Cos(x) * MathF.Cos(y));
			}
		}
	}

	public class Camera : Component
	{
		public static Camera main;
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit { distance = maxDistance };
			foreach(GameObject o in GameObject.all)
			{
				Vector3 m = ray.origin + -o.transform.position;
				float b = m.x * ray.direction.x + m.y * ray.direction.y + m.z * ray.direction.z;
				float t = -b - MathF.Sqrt(b * b - m.x * m.x - m.y * m.y - m.z * m.z + o.radius * o.radius);
				if(o.activeSelf && o.radius > 0 && (layerMask & 1 << o.layer) != 0 && t >= 0 && t <= hit.distance)
				{
					hit.transform = o.transform;
					hit.distance = t;
					hit.point = ray.origin + ray.direction * t;
				}
			}
			return hit.transform != null;
		}
	}

	public enum KeyCode
	{
		None,
		Space,
		Escape,
		Mouse0
	}

	public static class Input
	{
		// this frame's, set by the example
		public static KeyCode key;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode k)
		{
			return key == k;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return key == KeyCode.Mouse0 + button;
		}

		public static float GetAxis(string name)
		{
			return axes.GetValueOrDefault(name);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.1 seconds in this stub, unlike Unity, where it is the time the last frame
		/// took.
		/// </summary>
		public static float deltaTime = 0.1f;
	}

	public static class Application
	{
		public static string level; // to load after this frame
		public static bool quit;

		public static void LoadLevel(string name)
		{
			level = name;
		}

		public static void Quit()
		{
			quit = true;
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Debug
	{
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which shows the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}
}
