// Stand-in for the Unity engine (UnityEngine): the members that src/ calls, plus what the host's part (the tests,
// the example) needs to make a scene, place buttons, set a frame's touches and send a script its messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A copy of a GameObject (name, tag) put into the scene at the given place.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Copies only name, tag and place; Unity's Instantiate clones every component and
			// child.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Removes a GameObject at once and ignores anything else; Unity also destroys
			// components, after the frame.
			if (obj is GameObject gameObject)
				GameObject.Scene.Remove(gameObject);
		}
	}

	public class GameObject : Object
	{
		// The open scene; a prefab (inScene false) is an asset, outside it.
		public static readonly List<GameObject> Scene = new List<GameObject>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name, bool inScene = true)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
				Scene.Add(this);
		}

		public GameObject gameObject => this;

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(require.type) == null)
					AddComponent(require.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		// Calls the method of that name, private or public, on each script of this object, as Unity does.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A message no script takes is ignored; Unity's default logs an error.
				if (method != null)
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		public static GameObject FindWithTag(string tag) => Scene.Find(found => found.activeSelf && found.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Scene.FindAll(found => found.activeSelf && found.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();

		public bool CompareTag(string tag) => gameObject.tag == tag;
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localEulerAngles;
		public Transform parent;
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
	}

	public class Texture2D : Object
	{
	}

	public class GUITexture : Component
	{
		public Texture2D texture;
		// Where the texture sits on screen, in pixels from the bottom left.
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type requiredComponent) => type = requiredComponent;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public int fingerId;
		public TouchPhase phase;
	}

	public static class Input
	{
		// This frame's touches, set by the host.
		public static Touch[] touches = new Touch[0];
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion { w = 1 };
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public static class GUI
	{
		// True when a touch begins inside the rect; GUI rects count y from the top of the screen, touches from the bottom.
		public static bool Button(Rect position, string text)
		{
			foreach (Touch touch in Input.touches)
				if (touch.phase == TouchPhase.Began && position.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
					return true;
			return false;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName;

		// Scenes are not written: the level's name is recorded.
		public static void LoadLevel(string name) => loadedLevelName = name;

		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public static class Debug
	{
		public static void Log(object message, Object context) => Console.WriteLine(context.name + ": " + message);
	}
}
