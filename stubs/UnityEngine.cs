// Stand-in for the Unity engine, which is not rebuilt here: only the members that src/ and example/ call.
// It draws nothing; the host's part (example/, tests/) sets the platform, screen and click.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
	public class Object
	{
		public string name;
		// The objects of the loaded level; a level load destroys them.
		internal static readonly List<Object> scene = new List<Object>();
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		static bool isNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return isNull(a) ? isNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !isNull(o); }

		public static Object FindObjectOfType(Type type)
		{
			return scene.Find(type.IsInstanceOfType);
		}

		public static Object Instantiate(Object original)
		{
			// Unlike Unity, which copies the whole object with its components and children, this
			// casts to GameObject and copies only the name plus "(Clone)", the layer and the local
			// transform values.
			GameObject source = (GameObject) original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.layer = source.layer;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			return clone;
		}
	}
#pragma warning restore 660, 661

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
	}

	public class Texture : Object { }

	public class GUIStyle { }

	public class GameObject : Object
	{
		public int layer;
		public readonly Transform transform = new Transform();
		readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component
		{
			// Unity runs Awake as soon as a component is added, but this stub calls nothing, so
			// the host must send Start itself.
			T component = (T) Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			scene.Add(component);
			return component;
		}

		// Calls the method of that name, public or not, on each component, as Unity calls Start or Update.
		public void SendMessage(string methodName)
		{
			foreach (Component component in components) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				// A component without the method is skipped silently, whereas Unity's SendMessage
				// by default logs an error when nothing receives it.
				if (method != null) {
					method.Invoke(component, null);
				}
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static readonly Vector3 one = new Vector3(1, 1, 1);

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion { w = 1 };
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class GUI
	{
		// The click of this frame in screen pixels from the top left, set by the host; null for none.
		public static Vector3? click;

		public static bool Button(Rect position, Texture image, GUIStyle style) { return click.HasValue && position.Contains(click.Value); }
		public static bool Button(Rect position, string text) { return Button(position, null, null); }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			// Only a .png file under Resources in the app's base directory is found, and it comes
			// back as an empty Texture, whereas Unity loads any asset type from Resources folders.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			return File.Exists(file) ? new Texture { name = path } : null;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		// A desktop player unless the host sets a phone.
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; private set; } = "";

		public static void LoadLevel(string name)
		{
			foreach (Object o in Object.scene) {
				o.destroyed = true;
			}
			Object.scene.Clear();
			loadedLevelName = name;
			Time.levelClock.Restart();
		}
	}

	public static class Time
	{
		internal static readonly Stopwatch levelClock = Stopwatch.StartNew();
		public static float timeSinceLevelLoad { get { return (float) levelClock.Elapsed.TotalSeconds; } }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
