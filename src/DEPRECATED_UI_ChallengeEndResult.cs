/*
 * Plays the challenge results screen as a timed flash animation. At frame 13 it starts the
 * challenge music loop, shakes the screen and camera, and fires callbackOnPunch. At frame 375 it
 * stops and starts showing ribbons. From then on, update reveals one ribbon index per second for
 * every player view and counts delayCloseResult down in real time, while onBigBeat, driven by the
 * music loop, lowers the displayed countdown on each beat. When the real delay runs out, or back
 * is pressed where skipping is allowed, the after-result callback fires once and the animation
 * resumes to its end, where destroy removes the views and hides the background.
 */
using UnityEngine;
using System.Collections.Generic;
using Rewired;

public class DEPRECATED_UI_ChallengeEndResult : UIBase {
	ActorChallengeLevelLogic actorChallengeLevelLogic;

	/// <summary>
	/// Index of the last ribbon shown; it starts at -1 so the first tick of update shows index 0,
	/// and it stops advancing once it reaches 5.
	/// </summary>
	int showRibbonUnlocked;
	/// <summary>
	/// Seconds left before the next ribbon index is shown, reset to DELAY_UNLOCK_RIBBON each time
	/// it runs out.
	/// </summary>
	float delayBetweenRibbons;
	const float DELAY_UNLOCK_RIBBON = 1F;
	Dictionary<string, List<string>> collectedRibbons;
    List<PlayerResultView> allResultView;

    Callback afterResultCallback;
	bool bShowRibbons;
	/// <summary>
	/// Real seconds before the screen closes, counted down in update; the number on screen comes
	/// from fakeDelay instead.
	/// </summary>
	float delayCloseResult = 10;

    /// <summary>
    /// Countdown shown to the player, lowered by 0.5 on each music beat rather than by elapsed
    /// time; secondToShow holds its rounded-up value as last written to the text field.
    /// </summary>
    float fakeDelay = 10;
    int secondToShow;

    ViewButtonTutoDifficulty viewButtonTuto;
  public Callback callbackOnPunch;
    ViewButtonTuto buttonTuto;

	public DEPRECATED_UI_ChallengeEndResult(ActorChallengeLevelLogic pChallengeLevelLogic, Callback pAfterResultCallback, ModelFlashAnimation pChallengeVisual) : base(pChallengeVisual) {
		this.renderComponent.animView.gotoAndPlay(1);
		this.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(this.startMusic), 13);
		this.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(this.EndAnimation), 375);
		this.renderComponent.animView.addEndCallback(new Callback(this.destroy));
		this.actorChallengeLevelLogic = pChallengeLevelLogic;
		this.afterResultCallback = pAfterResultCallback;
		// The title clip frame is the difficulty value, so each difficulty needs a matching frame.
		TopChallengeResult.gotoAndStop(MetaGameProgress.instance.modelGameDifficulty.difficultyValue);

    InitPlayerResults();
    this.showRibbonUnlocked = -1;
		this.delayBetweenRibbons = DELAY_UNLOCK_RIBBON;
		this.bShowRibbons = false;
		this.delayCloseResult = 10;

		secondToShow = 10;
		fakeDelay = secondToShow;
		txt_NextStepDelay.text = secondToShow.ToString();
		
		// Every beat of the challenge music loop now calls onBigBeat, which both animates the
		// player views and advances the displayed countdown.
		this.actorChallengeLevelLogic.logicChallengeMusicLoop.callbackOnBeat = new Callback(this.onBigBeat);
		
		buttonTuto = new ViewButtonTuto(this, backMc);
		buttonTutoMc.visible = false;
		this.refresh();
	}

	public override void destroy() {
		base.destroy();

		// Walks backwards so RemoveAt never shifts an entry that has not been visited yet.
		for(int i = allResultView.Count - 1; i >= 0; i--) {
			PlayerResultView resultV = allResultView[i];
			resultV.destroyAndRemoveFromActor();
			allResultView.RemoveAt(i);
		}

		delayCloseResult = 15;

		HideBackground();
		callbackOnPunch = null;
		afterResultCallback = null;
	}

	/// <summary>
	/// Skipping is refused in online multiplayer; refresh uses this to hide the skip hint, and
	/// skipInput uses it to ignore back.
	/// </summary>
	bool canSkip() {
		if(actorChallengeLevelLogic.isMultiplayerOnline())
			return false;
		return true;
	}
  

	void startMusic()
	{
		actorChallengeLevelLogic.logicChallengeMusicLoop.playChallengeLoop();
    EffectShake.addToActor(this, 50, 50) ;
    EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50) ;

    if (callbackOnPunch != null)
      callbackOnPunch.call();
	}

	void onBigBeat() {
		if(destroyed)
			return;
    
    // Staggers the flash across players: view 0 flashes at once, view 1 after a wait of 2, view 2
    // after 4.
    for (int i = 0; i < allResultView.Count; i++)
    {
      allResultView[i].animFlashWithDelay(i * 2) ;
    }


	  EffectFlashColor.createWithAlpha(0xffffFF, 0.1f, 5);	
	  CameraFlash.mainCamera.kickbackIfNoOtherKickback(90, 10);
	
	  // Before frame 285 each beat also kicks the whole screen; later beats only flash.
	  if (this.renderComponent.animView.anim.currentFrame < 285) {
      EffectKickBack.addToActor(this, 0, -10);
		}

		// Once ribbons are showing, each beat takes 0.5 off the displayed countdown, clamped at 0.
		// For example, 10 still shows 10 after one beat (9.5 rounds up) and shows 9 after two.
		if(bShowRibbons) {
	 	 	fakeDelay -= 0.5f;
			if( fakeDelay < 0) {
	      fakeDelay = 0;
			}
			RefreshDelayBeforeClose();
		}
	}

	void ShowBackground() {
		UI_Background.show();
		UI_Foreground.show();
	}

	void HideBackground() {
		UI_Background.hide();
		UI_Foreground.hide();
	}

	bool isFirstLvlCompleted() {
		if(actorChallengeLevelLogic.GetChallengeProgression() <= 1)
			return true;
		return false;
	}

	bool isSecondLvlCompleted() {
		if(actorChallengeLevelLogic.GetChallengeProgression() >= 2)
			return true;
		return false;
	}

	void EndAnimation() {
    
		// The animation holds here until close resumes it; the end callback added in the
		// constructor then destroys the screen.
		this.renderComponent.animView.stop();

		ShowRibbons();
    
	}

  void ShowRibbons()
  {
	  bShowRibbons = true;
    for (int i = 0; i < allResultView.Count; i++)
    {
      MetaPlayer metaPlayerCurrent = allResultView[i].metaPlayer;
      // Only local players get the starting experience; other player types keep their view without
      // it.
      if (metaPlayerCurrent.modelPlayerType == ModelPlayerTypeEnum.LOCAL)
      {
        allResultView[i].AddInitialExp();
      }
    }
  }

  void InitPlayerResults()
  {
    // The container frame is chosen by the number of active players so the layout matches them.
    mcPlayer_ChallengeResult.gotoAndStop(PlayerManager.instance.getNumActivePlayers());
	  
	  List<MovieClip> mcPlayerResults = new List<MovieClip>()
	  { 
        Player1ResultView,
        Player2ResultView,
        Player3ResultView,
        Player4ResultView
    };

    allResultView = new List<PlayerResultView>();
    for (int i = 0; i < ModelPlayerEnum.ALL.length; i++)
    {
      MetaPlayer metaPlayerCurrent = PlayerManager.instance.metaPlayers[i];

      if (metaPlayerCurrent.modelPlayerType != ModelPlayerTypeEnum.NONE)
      {
        // Clips are taken from the front of the list, so active players fill the first slots in
        // order. If only players 1 and 3 are set, player 3 gets Player2ResultView.
        allResultView.Add(new PlayerResultView(this, mcPlayerResults[0], metaPlayerCurrent));
        mcPlayerResults.RemoveAt(0);
      }
    }
  }
  
	public override void update () {
		base.update();
    
    if(bShowRibbons) {
	    // Back, when allowed and no popup is open, zeroes both the real and the displayed delay,
	    // so the close branch below runs on this same update.
	    if(isListeningToInput && !hasAPopupUI() && skipInput()) {
			delayCloseResult = 0;
			fakeDelay = 0;
			RefreshDelayBeforeClose();
	    }

  			// showRibbonUnlocked climbs from -1 to 5. With DELAY_UNLOCK_RIBBON at 1 second, each
  			// player view gets ShowNextRibbon for indices 0 to 5 over about six seconds.
  			if(showRibbonUnlocked < 5) {
  				delayBetweenRibbons -= Time.deltaTime;
  	      if(delayBetweenRibbons <= 0) {
  					delayBetweenRibbons = DEPRECATED_UI_ChallengeEndResult.DELAY_UNLOCK_RIBBON;
  					showRibbonUnlocked++;
  	        ShowNextRibbons();
  	      }
  			}
  			delayCloseResult -= Time.deltaTime;

  		  // The callback is cleared after its call, so this branch runs only once even though
  		  // update keeps running while the animation plays out.
  		  if(delayCloseResult <= 0 && afterResultCallback != null) {
  				afterResultCallback.call();
  				afterResultCallback = null;
  				close();
  			}
    }
	}
  
  bool skipInput() {
	 	if(InputManager.inputBack()) {
			if(!canSkip())
				return false;
			return true;
	 	}
		return false;
  }

	void close() {
    
		// Input goes off first so back cannot be handled again while the remaining frames play.
		enableInput(false);
		renderComponent.animView.play();
	}

	public override void refresh() {
		base.refresh();
		skipMc.visible = canSkip();
	}

  void CreateQuitPopup() {
    UI_PopUpNew.createQuitMultiplayer(new Callback(QuitChallenge), null, false);
  }

  void QuitChallenge() {
    // The 30-frame fade with colour 0 is set not to follow game speed; toTitleScreen runs at its
    // end.
    EffectFlashColorFadeIn effectFlash = EffectFlashColorFadeIn.create(0, 30, new Callback(toTitleScreen));
    effectFlash.relativeToGameSpeed = false;
  }

  void toTitleScreen() {
    // Destroys this screen before the game scene, then loads the intro and starts a 60-frame flash
    // over it.
    destroy();
    MainGame.instance.gameSceneManager.destroyScene();
    UI_MainMenu_Intro.loadAndCreateIntro();
    EffectFlashColor effectFlash = EffectFlashColor.create(0, 60);
    effectFlash.start();
  }
  
  void RefreshDelayBeforeClose() {
    // Only a change in the rounded-up whole number rewrites the text and plays the kick, so the
    // half steps per beat show once per whole unit.
    int newValue = Mathf.CeilToInt(fakeDelay);
    if(newValue != secondToShow) {
      secondToShow = newValue;
    		txt_NextStepDelay.text = secondToShow.ToString();
			EffectKickBackUI.addToActor(this, txt_NextStepDelay, 0, -5);
    }
  }
  
  void ShowNextRibbons() {
    for (int i = 0; i < allResultView.Count; i++)
    {
		allResultView[i].ShowNextRibbon(showRibbonUnlocked);
    }
  }

  //UI
  public MovieClip mcPlayer_ChallengeResult {
      // Each UI getter looks its child up by name on every access rather than caching it.
      get { return (MovieClip) renderComponent.animView.anim.getChildByName("Player_ChallengeResult"); }
  }
  public MovieClip Player1ResultView {
      get { return (MovieClip) mcPlayer_ChallengeResult.getChildByName("Player1ResultView"); }
  }
  public MovieClip Player2ResultView {
      get { return (MovieClip) mcPlayer_ChallengeResult.getChildByName("Player2ResultView"); }
  }
  public MovieClip Player3ResultView {
      get { return (MovieClip) mcPlayer_ChallengeResult.getChildByName("Player3ResultView"); }
  }
  public MovieClip Player4ResultView {
      get { return (MovieClip) mcPlayer_ChallengeResult.getChildByName("Player4ResultView"); }
  }
  
	//CHALLENGE TITLE
	public MovieClip TopChallengeResult
	{
	  get { return (MovieClip) renderComponent.animView.anim.getChildByName("TopChallengeResult"); }
	}

	//SKIP
	public MovieClip skipMc
	{
	  // skipMc and backMc sit inside nextStepDelay, so they resolve through that clip's lookup.
	  get { return (MovieClip) nextStepDelay.getChildByName("skipMc"); }
	}
	public MovieClip backMc
	{
	  get { return (MovieClip) skipMc.getChildByName("backMc"); }
	}

	 //NEXT STEP DELAY
	public MovieClip nextStepDelay
	{
	  get { return (MovieClip) renderComponent.animView.anim.getChildByName("nextStepDelay"); }
	}
	public TextField txt_NextStepDelay
	{
	  get { return (TextField) nextStepDelay.getChildByName("txt_NextStepDelay"); }
	}

	//BUTTONTUTO
	public MovieClip buttonTutoMc
	{
		get { return (MovieClip) visual.getChildByName("buttonTutoMc"); }
	}
}
