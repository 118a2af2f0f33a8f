// A stand-in for the Unity engine, not the engine: game objects, their components and transforms,
// and the lifecycle src/ relies on (Awake when a component is added, Start once before its first
// Update, Update every frame while the object is active in the loaded scene).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies the object with its children and components into the loaded scene, at that pose.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy(null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		// An asset (a prefab) is kept out of the scene: it is never found, started or updated.
		public GameObject(string name = "New Game Object", bool asset = false)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (!asset)
			{
				SceneManager.roots.Add(this);
			}
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject[] FindGameObjectsWithTag(string tag) => SceneManager.ActiveObjects().Where(g => g.tag == tag).ToArray();

		Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			component.Call("Awake");
			return component;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component component in components.Where(c => !(c is Transform)))
			{
				copy.Add(component.Clone());
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		// Awake, Start and Update are private in the scripts, so they are found by name.
		internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

		internal Component Clone()
		{
			Component copy = (Component)MemberwiseClone();
			copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		// Runs the routine to its first yield now, then on once a frame until it ends or its scene goes.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				PlayerLoop.coroutines.Add(routine);
			}
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// A child leaves the scene's roots; its pose is kept relative to the new parent.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				if (parentTransform == null)
				{
					SceneManager.roots.Remove(gameObject);
				}
				else
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value == null)
				{
					SceneManager.roots.Add(gameObject);
				}
				else
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		// Moves along the object's own axes.
		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

		// Turns the forward axis to the target with the world's up kept above, so with no turn about z.
		public void LookAt(Transform target)
		{
			Vector3 forward = (target.position - position).normalized;
			rotation = Quaternion.Euler(-(float)Math.Asin(forward.y) * Mathf.Rad2Deg, (float)Math.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class Camera : Component
	{
		// The loaded scene's camera tagged "MainCamera", or null when there is none.
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
	}

	// A blank placeholder image with a name.
	public class Sprite : Object
	{
	}
}
