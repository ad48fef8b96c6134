// A plain stand-in for the Unity engine's components, not the engine: only the members this
// project calls.
namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Animator : Behaviour
	{
	}

	public class Collider2D : Behaviour
	{
	}

	// The position is kept local and follows the parents; the rotation is the object's own.
	public class Transform : Component
	{
		internal Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);

		// Setting it keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				parentTransform = value;
				position = p;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value + parent.position * -1; }
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
