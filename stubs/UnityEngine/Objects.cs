// Stand-in for the Unity engine's scene objects and 2D physics (UnityEngine): game objects holding
// components, a camera, box colliders and point queries, only as far as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>The engine frees an object's own memory here; the stand-in's objects are plain
		/// managed ones that the garbage collector frees once nothing holds them.</summary>
		public static void Destroy(Object obj)
		{
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject owner = target as GameObject ?? (target as Component)?.gameObject;
			owner.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public int layer;
		public readonly Transform transform;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		/// <summary>An object shown for the first time wakes its components at once, as in the engine.</summary>
		public void SetActive(bool value)
		{
			bool waking = value && !active;
			active = value;
			if (waking) foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) Host.Awake(b);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>Calls the named method on every component that has it; logs when none has.</summary>
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToList()) received |= Host.Call(c, methodName, out _);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Animator : Component
	{
		public float speed = 1;
		/// <summary>Host side: every trigger set, in order.</summary>
		public readonly List<string> triggers = new List<string>();
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	/// <summary>A box of size world units centred on its transform.</summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Holds(Vector2 p)
		{
			return Math.Abs(p.x - transform.position.x) <= size.x / 2 && Math.Abs(p.y - transform.position.y) <= size.y / 2;
		}
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
		public static implicit operator int(LayerMask mask) { return mask.value; }
	}

	public static class Physics2D
	{
		/// <summary>The colliders of active objects that hold the point, nearest (lowest z) first.</summary>
		public static Collider2D[] OverlapPointAll(Vector2 point)
		{
			return Host.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider2D>())
				.Where(c => c.Holds(point)).OrderBy(c => c.transform.position.z).ToArray();
		}

		public static Collider2D OverlapPoint(Vector2 point) { return OverlapPointAll(point).FirstOrDefault(); }

		public static Collider2D OverlapPoint(Vector2 point, LayerMask layerMask)
		{
			return OverlapPointAll(point).FirstOrDefault(c => (layerMask.value & (1 << c.gameObject.layer)) != 0);
		}
	}

	/// <summary>An orthographic camera at the world origin.</summary>
	public class Camera
	{
		public static Camera main = new Camera();
		public float orthographicSize = 4;

		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3(p.x * PixelsPerUnit + Screen.width / 2f, p.y * PixelsPerUnit + Screen.height / 2f, p.z);
		}
	}
}
