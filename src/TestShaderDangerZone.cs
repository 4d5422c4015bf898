/*
 * Unity image effect that blits each frame through a material built from
 * "Unlit/TestShaderDangerZone". It passes up to 25 rectangles to the material as the _Rects vector
 * array. drawRect adds rectangles in game coordinates and clear removes them all. Before each
 * blit, updateRects scales them to screen pixels, flips y to count from the bottom, and shifts
 * them by the camera offset. Awake stores the component in the static instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestShaderDangerZone : MonoBehaviour  {

	Material warning;
	List<Rect> rawRects;
	public static TestShaderDangerZone instance;
	Vector4[] rects;
	int numRects = 0;
	const int MAX_RECTS = 25;

	void Awake() {
		instance = this;
		warning = new Material(Shader.Find("Unlit/TestShaderDangerZone"));
		rawRects = new List<Rect>();

		rects = new Vector4[MAX_RECTS];
		for (int i = 0; i < MAX_RECTS; i++) {
			rects[i] = new Vector4(0, 0, 0, 0);
			rawRects.Add(new Rect(0, 0, 0, 0));
		}
		warning.SetVectorArray("_Rects", rects);
	}

	// ----------------------------------------------------
	public void drawRect(Rect pRect) {
		// Rectangles beyond the 25th are dropped without notice.
		if (numRects >= MAX_RECTS) return;
		rawRects[numRects] = new Rect(pRect);
		numRects++;
	}

	// ----------------------------------------------------
	void updateRects() {
		// With no rectangles the material keeps its last vectors; clear leaves those vectors at
		// zero.
		if (!hasAnyRects()) return;

		// All 25 slots are converted, including unused zero rectangles.
		for (int i = 0; i < MAX_RECTS; i++) {
			Rect infRect = gameRectToScreenRect(rawRects[i]);
			float px = CameraFlash.mainCamera.px - CameraFlash.mainCamera.actorForTransform.px;
			float py = CameraFlash.mainCamera.py + CameraFlash.mainCamera.actorForTransform.py;
			rects[i].Set(infRect.x - px, infRect.y + py, infRect.width, infRect.height);
		}
		warning.SetVectorArray("_Rects", rects);
	}

	// ----------------------------------------------------
	public static Rect gameRectToScreenRect(Rect rect) {
		Rect result;
		result = new Rect();
		// The ratio scales game units to pixels. A screen twice FLASH_WIDTH wide turns x 100 into
		// 200.
		float ratioW = (float)Screen.width / (float)ResolutionManager.FLASH_WIDTH;
		float ratioH = (float)Screen.height / (float)ResolutionManager.FLASH_HEIGHT;
		result.x = rect.x * ratioW;
		result.y = rect.y * ratioH;
		result.width = rect.width * ratioW;
		result.height = rect.height * ratioH;

		// This moves the origin to the bottom edge and uses the rectangle's lower corner. For
		// example, with height 1080, y 100 and rect height 50, the result is 980 - 50 = 930.
		result.y = getFromBottomOfScreen(result.y) - result.height;
		return result;
	}

	// ----------------------------------------------------
	public static float getFromBottomOfScreen(float y) {
		// Equivalent to Screen.height - y. For example, 1080 and 100 give 980.
		float ratio = y / Screen.height;
		ratio = 1 - ratio;
		return ratio * Screen.height;
	}

	// ----------------------------------------------------
	public void clear() {
		for (int i = 0; i < MAX_RECTS; i++) {
			rects[i].Set(0, 0, 0, 0);
			rawRects[i] = new Rect(0, 0, 0, 0);
		}
		numRects = 0;
		// The material is updated here because updateRects skips its upload once the count is 0.
		warning.SetVectorArray("_Rects", rects);
	}

	// ----------------------------------------------------
	bool hasAnyRects() {
		return numRects > 0;
	}

	// ----------------------------------------------------
	void OnRenderImage(RenderTexture source, RenderTexture destination) {
		updateRects();
		Graphics.Blit(source, destination, warning);
	
	}
}
