// Stand-in for Unity's built-in components and assets (UnityEngine): camera, 2D physics, sprites, text, sound.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The first camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
		}

		/// <summary>Orthographic: the screen's height spans twice orthographicSize, centred on the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unitsPerPixel = orthographicSize * 2 / Screen.height;
			return transform.position + new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, position.z);
		}
	}

	/// <summary>A box of the given size centred on its object.</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		public bool OverlapPoint(Vector2 point)
		{
			return Math.Abs(point.x - transform.position.x) * 2 <= size.x && Math.Abs(point.y - transform.position.y) * 2 <= size.y;
		}

		internal bool Overlaps(Collider2D other)
		{
			var distance = transform.position - other.transform.position;
			return Math.Abs(distance.x) * 2 < size.x + other.size.x && Math.Abs(distance.y) * 2 < size.y + other.size.y;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);

		/// <summary>A sprite one unit square, sized by the transform's scale.</summary>
		public Bounds bounds
		{
			get { return new Bounds { center = transform.position, extents = transform.localScale * 0.5f }; }
		}
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = new Color(1, 1, 1);
	}

	/// <summary>A blank placeholder that carries a name.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	/// <summary>A blank placeholder that carries a name.</summary>
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Engine.Show("sound " + clip.name);
		}
	}
}
