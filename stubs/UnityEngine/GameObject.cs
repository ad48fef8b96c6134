// A plain stand-in for the Unity engine's GameObject, not the engine: only the members this
// project calls.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		/// <summary>
		/// Any tag string is accepted here, unlike Unity, which throws for a tag not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		private readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			Transform t = component as Transform;
			if (t != null) {
				// A RectTransform takes the place of the plain Transform, as in the engine.
				if (transform != null) {
					t.parentTransform = transform.parentTransform;
					components.Remove (transform);
				}
				transform = t;
			}
			components.Add (component);
			return component;
		}

		public void SendMessage (string methodName)
		{
			Send (methodName, new object[0]);
		}

		public void SendMessage (string methodName, object value)
		{
			Send (methodName, new[] { value });
		}

		private void Send (string methodName, object[] args)
		{
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
			foreach (Component c in components.ToArray ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName, flags);
				// A method name that no component has is skipped silently here, where Unity's
				// default SendMessage logs an error.
				if (m != null && m.GetParameters ().Length == args.Length) {
					m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
				}
			}
		}
	}
}
