// Stand-in for the Unity engine's components and assets that the scripts use: Camera, GUITexture, GUIText,
// GUI, Renderer, AudioSource, the SphereCollider of the physics stand-in, and blank Font, Texture and GUISkin.
// Not Unity: nothing is drawn or heard; the host prints the screen as text.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>The camera on the object tagged MainCamera.</summary>
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		/// <summary>A pinhole projection with a 60° vertical field of view, in pixels from the bottom left; z is the depth.</summary>
		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
			float focal = Screen.height / 2f / MathF.Tan(30 * Mathf.Deg2Rad);
			return new Vector3(Screen.width / 2f + local.x / local.z * focal, Screen.height / 2f + local.y / local.z * focal, local.z);
		}
	}

	public class GUITexture : Behaviour
	{
		public Color color = Color.gray;

		public Rect pixelInset;

		public Texture texture;

		/// <summary>The object's x and y place it from 0 to 1 across the screen; the inset adds pixels.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector2 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public class GUIText : Behaviour
	{
		public string text = "";

		public Font font;
	}

	public class Font : Object { }

	public class Texture : Object { }

	public class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin;

		/// <summary>True in the frame in which a touch ends inside the rect, measured from the top left.</summary>
		public static bool Button(Rect position, string text)
		{
			Engine.Buttons.Add((text, position));
			return Input.touches.Any(t => t.phase == TouchPhase.Ended && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset, mainTextureScale;
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
	}

	/// <summary>The physics stand-in: two colliders that start to overlap send OnCollisionEnter to both objects.</summary>
	public class SphereCollider : Component
	{
		public float radius = 0.5f;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public GameObject gameObject;

		public ContactPoint[] contacts;
	}
}
