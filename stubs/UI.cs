// Stand-in for the UI widget library's classes that src/ uses (UILabel, UISprite, UISlider,
// UICamera): a small working replacement that keeps what the scripts set, with nothing drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;
	public int width, height;

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
}

public class UISlider : MonoBehaviour
{
	float current;

	// Kept within 0..1.
	public float value
	{
		get { return current; }
		set { current = System.Math.Clamp(value, 0f, 1f); }
	}
}

public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Mouse, Touch, Controller }

	public static ControlScheme currentScheme;
	public static GameObject hoveredObject;

	public static bool IsHighlighted(GameObject go)
	{
		return go != null && hoveredObject == go;
	}
}
