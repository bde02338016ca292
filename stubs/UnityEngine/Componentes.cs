// Stand-in of the Unity engine (an engine is not rebuilt here): 2D colliders, drawings, sounds, animator,
// camera and input. The art and the sounds are missing: sprites are blank placeholders with a name, and the
// animator and the audio sources print one line each time they are used.
namespace UnityEngine
{
	public class BoxCollider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
		public bool isTrigger;

		public bool OverlapPoint(Vector2 point)
		{
			Vector3 c = transform.position + (Vector3)offset;
			return System.Math.Abs(point.x - c.x) <= size.x / 2 && System.Math.Abs(point.y - c.y) <= size.y / 2;
		}

		internal bool Toca(BoxCollider2D otro)
		{
			Vector3 a = transform.position + (Vector3)offset, b = otro.transform.position + (Vector3)otro.offset;
			return System.Math.Abs(a.x - b.x) < (size.x + otro.size.x) / 2 && System.Math.Abs(a.y - b.y) < (size.y + otro.size.y) / 2;
		}
	}

	public class Collision2D
	{
		internal Collision2D() { }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public string sortingLayerName = "Default";
		public bool flipX;
	}

	public class GUIText : Component
	{
		public string text;
		public int fontSize;
	}

	public class Animator : Component
	{
		public void SetBool(string name, bool value) { Motor.Imprimir("animator " + gameObject.name + ": " + name + " = " + value); }
	}

	public class AudioSource : Component
	{
		public void Play() { Motor.Imprimir("sound play: " + gameObject.name); }
		public void Pause() { Motor.Imprimir("sound pause: " + gameObject.name); }
	}

	// Camara ortografica
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Motor.objetos)
					if (go.activeInHierarchy && go.GetComponent<Camera>() is Camera c) return c;
				return null;
			}
		}

		float Alto { get { return 2 * orthographicSize; } }
		float Ancho { get { return Alto * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x / Screen.width - 0.5f) * Ancho, c.y + (position.y / Screen.height - 0.5f) * Alto, position.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / Ancho + 0.5f, (position.y - c.y) / Alto + 0.5f, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, position.z);
		}
	}

	public enum KeyCode { A, D, UpArrow, DownArrow, LeftArrow, RightArrow }

	public enum TouchPhase { Ended }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	// La entrada la pone el anfitrion por un cuadro
	public static class Input
	{
		public static Touch[] touches { get { return Motor.toques; } }

		public static bool GetKeyDown(KeyCode key) { return Motor.tecla == key; }
	}
}
