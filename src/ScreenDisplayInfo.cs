/*
 * Unity component that rewrites its TextMeshPro text every frame with the screen resolution, vsync
 * count, target frame rate and the stored UnitySelectMonitor preference.
 */
using TMPro;
using UnityEngine;

public class ScreenDisplayInfo : MonoBehaviour {
	public static ScreenDisplayInfo instance = null;

	TextMeshPro textfield;

	void Awake() {
		instance = this;
		textfield = GetComponent<TextMeshPro>();
	}

	void Start () {
		
	}

	void Update() {
		// Does nothing when the object has no TextMeshPro.
		if (textfield == null) return;

		string strInfo = "Screen.currentResolution : " + Screen.currentResolution.ToString() + "\n";
		strInfo += "VSync Count : " + QualitySettings.vSyncCount + "\n";
		strInfo += "TargetFrame Rate : " + Application.targetFrameRate + "\n";
		strInfo += "Display Index : " + PlayerPrefs.GetInt("UnitySelectMonitor") + "\n";

		textfield.text = strInfo;
	}
}
