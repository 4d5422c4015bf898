/*
 * Drives the multiplayer lobby screen: four player status panels, a header per multiplayer mode,
 * and either a status text or a countdown, plus a start button for the host. The constructor wires
 * the music loop's beat callback to onBeat, which pulses the panels. Refreshes recompute
 * visibility and texts from the level logic's mode and the room data. Close plays the outro from
 * frame 71 and destroys the UI at the last frame.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
public class UI_Lobby : UIBase
{
	private ActorMultiplayerLevelLogic m_actorLevelLogic;

	public LogicGotoFrame logicGoto;

	public LogicLobbyCoinGameplay logicCoinsGamePlay;

	private ViewPlayerStatus player1View;

	private ViewPlayerStatus player2View;

	private ViewPlayerStatus player3View;

	private ViewPlayerStatus player4View;

	private ViewFakeDelay viewFakeDelay;

	public float m_waitTimeLeft;

	public UI_Lobby(ActorMultiplayerLevelLogic actorMultiplayerLevelLogic)
		: base(ModelFlashAnimationEnum.UI_MAINMENU_LOBBY)
	{
		logicCoinsGamePlay = new LogicLobbyCoinGameplay();
		addComponent(logicCoinsGamePlay);
		// Coin gameplay stays off until refreshAllButBanks turns it on for global matchmaking.
		logicCoinsGamePlay.enabled = false;
		logicGoto = new LogicGotoFrame(70, visual);
		addComponent(logicGoto);
		renderComponent.animView.stop();
		m_actorLevelLogic = actorMultiplayerLevelLogic;
		player1View = new ViewPlayerStatus(this, Player1StatusView, ModelPlayerEnum.PLAYER_1);
		player2View = new ViewPlayerStatus(this, Player2StatusView, ModelPlayerEnum.PLAYER_2);
		player3View = new ViewPlayerStatus(this, Player3StatusView, ModelPlayerEnum.PLAYER_3);
		player4View = new ViewPlayerStatus(this, Player4StatusView, ModelPlayerEnum.PLAYER_4);
		viewFakeDelay = new ViewFakeDelay(this, nextStepDelay);
		// A default countdown length; for global matchmaking, refreshAllButBanks overwrites it
		// with the rounded-up wait time.
		viewFakeDelay.timeInSec = 30f;
		// Each big beat of the challenge music loop calls onBeat.
		m_actorLevelLogic.logicChallengeMusicLoop.callbackOnBig = new Callback(onBeat);
		new ViewButtonTuto(this, okMc);
		new ViewButtonTuto(this, inviteOkMc);
		menuBtn.gotoAndStop(1);
		refresh();
	}

	private ViewBeatPointsBank getBankOfLocalPlayer()
	{
		// Slots are checked in order and the first local main player wins. If no slot matches,
		// player 1's bank is the fallback.
		if (player1View.getMetaPlayer().isLocalMainPlayer())
		{
			return player1View.viewBank;
		}
		if (player2View.getMetaPlayer().isLocalMainPlayer())
		{
			return player2View.viewBank;
		}
		if (player3View.getMetaPlayer().isLocalMainPlayer())
		{
			return player3View.viewBank;
		}
		if (player4View.getMetaPlayer().isLocalMainPlayer())
		{
			return player4View.viewBank;
		}
		return player1View.viewBank;
	}

	public override void refresh()
	{
		base.refresh();
		refreshAllButBanks();
	}

	public void refreshAllButBanks()
	{
		hostMc.visible = hasToShowStartGameBtn();
		if (m_actorLevelLogic.logicMultiplayerLobby.CanInviteFriends())
		{
			menuBtn.gotoAndStop(1);
		}
		else
		{
			menuBtn.gotoAndStop(2);
		}
		// The bank and the enabled flag are reset on every refresh, so only global matchmaking
		// leaves coin gameplay enabled.
		logicCoinsGamePlay.viewBank = getBankOfLocalPlayer();
		logicCoinsGamePlay.enabled = false;
		if (m_actorLevelLogic.mode == MultiplayerModeEnum.OnlineGlobalMatchmaking)
		{
			headerTxt.text = TextFactory.AUTO_ONLINE_GLOBAL_MATCHMAKING.getText();
			logicCoinsGamePlay.enabled = true;
		}
		else if (m_actorLevelLogic.mode == MultiplayerModeEnum.OnlineWithFriends)
		{
			headerTxt.text = TextFactory.ONLINE_WITH_FRIENDS.getText();
		}
		else if (m_actorLevelLogic.mode == MultiplayerModeEnum.OnlineWithCommunity)
		{
			headerTxt.text = TextFactory.ONLINE_WITH_COMMUNITY.getText();
		}
		else if (m_actorLevelLogic.mode == MultiplayerModeEnum.LocalWireless)
		{
			headerTxt.text = TextFactory.LOCAL_WIRELESS.getText();
		}
		// A started room takes priority. It shows "starting soon" while no song is set (the NULL
		// id) and "waiting for next song" otherwise.
		if (m_actorLevelLogic.multiplayerRoom.roomData.isGameStarted)
		{
			if (m_actorLevelLogic.multiplayerRoom.roomData.modelSongPlaying == ModelStoryCheckpointEnum.NULL.nId)
			{
				setText(TextFactory.LOBBY_STARTING_SOON.getText());
			}
			else
			{
				setText(TextFactory.LOBBY_WAITING_NEXT_SONG.getText());
			}
		}
		else if (m_actorLevelLogic.mode == MultiplayerModeEnum.OnlineGlobalMatchmaking)
		{
			// Rounds up, so 12.2 seconds left shows as 13. Shows the countdown in place of the
			// status text, doing the same steps as setTimerTxt.
			int secondsLeft = Mathf.CeilToInt(m_waitTimeLeft);
			lobbyStatusMc.visible = false;
			viewFakeDelay.timeInSec = secondsLeft;
			viewFakeDelay.visual.visible = true;
			viewFakeDelay.refresh();
		}
		else if (isHost())
		{
			setText(TextFactory.NULL.getText());
		}
		else
		{
			setText(TextFactory.LOBBY_STARTING_SOON.getText());
		}
		// The host's start button hides the status text, overriding the visibility that setText
		// just set.
		if (hasToShowStartGameBtn())
		{
			lobbyStatusMc.visible = false;
		}
	}

	private bool hasToShowStartGameBtn()
	{
		// True only for the host outside global matchmaking.
		if (m_actorLevelLogic.mode == MultiplayerModeEnum.OnlineGlobalMatchmaking)
		{
			return false;
		}
		if (!isHost())
		{
			return false;
		}
		return true;
	}

	private bool isHost()
	{
		return m_actorLevelLogic.IsHost();
	}

	public void onBeat()
	{
		EffectKickBackUI.addToActor(this, viewFakeDelay.visual, 0f, -5f);
		EffectKickBackUI.addToActor(this, lobbyStatusMc, 0f, -5f);
		player1View.animDance();
		player2View.animDance();
		player3View.animDance();
		player4View.animDance();
		// The reference comparison against null skips the camera kick when no main camera exists.
		if ((object)CameraFlash.mainCamera != null)
		{
			CameraFlash.mainCamera.kickbackIfNoOtherKickback(90f, 10);
		}
	}

	private void setTimerTxt(int timeInSec)
	{
		// setTimerTxt and setText swap between the status text and the countdown, so only one of
		// them is visible at a time.
		lobbyStatusMc.visible = false;
		viewFakeDelay.timeInSec = timeInSec;
		viewFakeDelay.visual.visible = true;
		viewFakeDelay.refresh();
	}

	private void setText(string txt)
	{
		status_txt.text = txt;
		lobbyStatusMc.visible = true;
		viewFakeDelay.visual.visible = false;
	}

	public void Close()
	{
		// Fades the coins, jumps to the outro's first frame and plays to the last frame. The reach
		// callback is replaced, so reaching the end destroys the lobby.
		logicCoinsGamePlay.fadeAllCoin();
		visual.gotoAndStop(71);
		logicGoto.frame = visual.totalFrames;
		logicGoto.callbackOnReach = new Callback(DestroyOnReach);
	}

	private void DestroyOnReach()
	{
		destroy();
	}

	public MovieClip Player1StatusView => (MovieClip)visual.getChildByName("Player1StatusView");

	public MovieClip Player2StatusView => (MovieClip)visual.getChildByName("Player2StatusView");

	public MovieClip Player3StatusView => (MovieClip)visual.getChildByName("Player3StatusView");

	public MovieClip Player4StatusView => (MovieClip)visual.getChildByName("Player4StatusView");

	public MovieClip lobbyStatusMc => (MovieClip)visual.getChildByName("lobbyStatusMc");

	public TextField status_txt => (TextField)lobbyStatusMc.getChildByName("status_txt");

	public MovieClip menuBtn => (MovieClip)visual.getChildByName("menuBtn");

	public MovieClip hostMc => (MovieClip)menuBtn.getChildByName("hostMc");

	public MovieClip inviteMc => (MovieClip)menuBtn.getChildByName("inviteMc");

	public MovieClip okMc => (MovieClip)hostMc.getChildByName("okMc");

	/// <summary>
	/// Both OK clips share the name okMc but are looked up under different parents: hostMc and
	/// inviteMc.
	/// </summary>
	public MovieClip inviteOkMc => (MovieClip)inviteMc.getChildByName("okMc");

	public MovieClip headerMc => (MovieClip)visual.getChildByName("headerMc");

	public MovieClip headerTxtMc => (MovieClip)headerMc.getChildByName("headerTxtMc");

	public TextField headerTxt => (TextField)headerTxtMc.getChildByName("txt");

	public MovieClip nextStepDelay => (MovieClip)visual.getChildByName("nextStepDelay");
}
