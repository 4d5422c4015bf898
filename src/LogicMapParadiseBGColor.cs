/*
 * Tints the screen camera background by the main camera's x position: the initial color below
 * 6400, the dark color above 7400, and a linear blend across the 1000-unit band between them.
 */
using UnityEngine;

public class LogicMapParadiseBGColor : ActorComponent
{
	private Color32 InitialColor = new Color32(0, 30, 35, byte.MaxValue);

	private Color32 DarkColor = new Color32(10, 15, 16, byte.MaxValue);

	public override void start()
	{
		base.start();
		tk2dCamera.Instance.ScreenCamera.backgroundColor = this.InitialColor;
	}

	public override void update()
	{
		base.update();
		float px = CameraFlash.mainCamera.px;
		if (px < 6400f)
		{
			tk2dCamera.Instance.ScreenCamera.backgroundColor = this.InitialColor;
		}
		else if (px > 7400f)
		{
			tk2dCamera.Instance.ScreenCamera.backgroundColor = this.DarkColor;
		}
		else
		{
			px -= 6400f;
			// For example, px 6900 becomes 500, giving t 0.5, a color halfway between the two.
			float t = Mathf.Clamp(px / 1000f, 0f, 1f);
			tk2dCamera.Instance.ScreenCamera.backgroundColor = Color32.Lerp(this.InitialColor, this.DarkColor, t);
		}
	}

	public void setDark()
	{
		tk2dCamera.Instance.ScreenCamera.backgroundColor = this.DarkColor;
		// Disabling the component stops update from overwriting the dark color on the next frame.
		this.enabled = false;
	}
}
