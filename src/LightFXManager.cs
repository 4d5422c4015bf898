/*
 * Drives every light of the AlienFX controller from Unity, and Initialize must succeed before the
 * color and update calls have any effect. Update, called each frame, pulses between the main color
 * and a dim copy and blends in a fading hit color.
 */
using AlienFXManagedWrapper;
using UnityEngine;

public class LightFXManager
{
	private static bool available;

	private static ILightFXController controller;

	private static Color32 m_MainColor;

	private static Color32 m_DimColor;

	private static float DecreasePerSec = 0.5f;

	private static Color32 m_hitColor;

	private static float HitValue;

	public static void Initialize()
	{
		controller = new LightFXController();
		LFX_Result result = controller.LFX_Initialize();
		if (result == LFX_Result.LFX_Success)
		{
			available = true;
			SetDefaultColor();
			m_hitColor = new Color32(255, 255, 255, 255);
		}
	}

	private static void SetColorToAll(Color32 color)
	{
		// Packs the color as ARGB, so (255, 20, 147, 255) gives 0xFFFF1493.
		uint packedColor = (uint)color.a << 24 | (uint)color.r << 16 | (uint)color.g << 8 | color.b;
		controller.LFX_Light(LFX_Position.LFX_All, packedColor);
		controller.LFX_Update();
	}

	public static void Update()
	{
		if (available)
		{
			float pulse = (Mathf.Sin(Time.time) + 1f) / 2f;
			Color32 color = Color32.Lerp(m_MainColor, m_DimColor, pulse);
			if (HitValue > 0f)
			{
				color = Color32.Lerp(color, m_hitColor, HitValue);
				// At 0.5 per second, a hit fades from full strength to none in two seconds.
				HitValue = Mathf.Clamp01(HitValue - DecreasePerSec * Time.deltaTime);
			}
			SetColorToAll(color);
		}
	}

	public static void Dispose()
	{
		if (available)
		{
			controller.LFX_Release();
			controller = null;
		}
	}

	public static void SetColor(Color32 color)
	{
		if (available)
		{
			m_MainColor = color;
			m_DimColor = color;
			// The dim color differs from the main color only in alpha.
			m_DimColor.a = 10;
		}
	}

	public static void SetDefaultColor()
	{
		if (available)
		{
			SetColor(new Color32(255, 20, 147, 255));
		}
	}

	public static void SetHit(Color32 color)
	{
		HitValue = 1f;
		m_hitColor = color;
	}
}
