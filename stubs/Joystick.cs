// Stand-in for the on-screen Joystick of the mobile standard assets: a small working replacement on a GUITexture.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	/// <summary>The held touch's offset from the texture's centre over half its size, -1 to 1; zero when none.</summary>
	public static Vector2 position;

	void Update()
	{
		Rect rect = GetComponent<GUITexture>().GetScreenRect();
		position = Vector2.zero;
		foreach (Touch touch in Input.touches)
			if (touch.phase != TouchPhase.Ended && rect.Contains(touch.position))
				position = new Vector2(
					Mathf.Clamp((touch.position.x - rect.x - rect.width / 2) / (rect.width / 2), -1, 1),
					Mathf.Clamp((touch.position.y - rect.y - rect.height / 2) / (rect.height / 2), -1, 1));
	}
}
