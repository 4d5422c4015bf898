/*
 * Shows a full-screen cheat-detected screen and tears down the running game to get there.
 * killAllAndCreateCheatUI destroys the UI manager, music, sounds and the current scene, loads a
 * fresh GameScene, builds this UI and then throws. Once built, the UI loops its alarm sound and,
 * on each update, prepends random 0/1 digits to a text field, sometimes with a fixed marker
 * string, keeping at most 2000 characters.
 */
using System;
using UnityEngine;

internal class UI_CheatDetected : UIBase
{
	public MovieClip txtMc
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)visual).getChildByName("txtMc");
		}
	}

	public TextField txt
	{
		get
		{
			return (TextField)((DisplayObjectContainer)txtMc).getChildByName("txt");
		}
	}

	public UI_CheatDetected()
		: base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.UI_CHEAT_DETECTED)
	{
		// The component is attached before the text field is set up, so it is in place from the
		// first update.
		addComponent(new LogicThrowShitAllOverTutoBoss());
		JukeBox.playSoundLoop(ModelSoundEnum.SFX_CHEAT_DETECTED, this, true);
		// Multi-line is allowed so the growing digit string can wrap across the field.
		txt.PATCH_forceSingleLine = false;
		txt.text = string.Empty;
	}

	internal static void killAllAndCreateCheatUI()
	{
		// Teardown order: UI first, then music and sounds, then the scene is swapped, and only
		// then is the new cheat UI created, so the new UI is not destroyed by the manager
		// teardown.
		UIBase.manager.destroy();
		LogicMap_Music.fadeAllInstanceToDestroy();
		JukeBox.destroyAllMusic();
		JukeBox.fadeAllSoundToDestroy(1);
		MainGame.instance.gameSceneManager.destroyScene();
		MainGame.instance.gameSceneManager.loadScene(new GameScene());
		new UI_CheatDetected();
		Debug.LogError("Cheat Detected !");
		// The exception unwinds whatever code called this, so nothing after the call runs.
		throw new Exception("Cheat Detected !");
	}

	public override void update()
	{
		base.update();
		// The loop runs while i is below this random count, so a value of 0.4 gives one pass (i =
		// 0) and stops at i = 1.
		float digitCount = MathFlash.random() * 1f;
		for (int i = 0; i < digitCount; i++)
		{
			addOneDigit();
		}
		// Because digits are prepended, cutting to the first 2000 characters keeps the newest ones
		// and drops the oldest at the end.
		if (txt.text.Length > 2000)
		{
			txt.text = txt.text.Substring(0, 2000);
		}
	}

	private void addOneDigit()
	{
		if (MathFlash.random() < 0.01f)
		{
			// Roughly one call in a hundred also prepends the marker string, ahead of that call's
			// digit.
			txt.text = "D3TC3T3DTA3HC" + txt.text;
		}
		txt.text = ((!(MathFlash.random() > 0.5f)) ? "0" : "1") + txt.text;
	}
}
