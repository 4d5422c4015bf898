/*
 * Splash actor that shows an instantiated logo prefab, then waits 3000 units on a timer owned by
 * MainGame.dummyActor and runs a fade. After the fade it destroys the logo, opens the autosave
 * splash or the intro depending on VersionInfo.useSave, and destroys itself.
 */
using UnityEngine;
using System;

public class UI_UnitySplash : Actor
{
	GameObject m_logo;

	public UI_UnitySplash()
	{
		GameObject loadedLogo = Resources.Load<GameObject>("UnityLogo");
		m_logo = GameObject.Instantiate(loadedLogo);
		EffectFlashColor.create(0, 60);

		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(OnTimer), 3000);
	}

	void OnTimer()
	{
		EffectFlashColorFadeIn.create(0, 60, new Callback(OnFadeOut));
	}

	void OnFadeOut()
	{
		UnityEngine.Object.Destroy(m_logo);
		m_logo = null;
		if (VersionInfo.useSave)
			new UI_AutoSaveSplash();
		else
			UI_MainMenu_Intro.loadAndCreateIntro();

		destroy();
	}
}
