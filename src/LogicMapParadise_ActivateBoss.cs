/*
 * Shows an activation button when the hero enters map node 21 and, once it is used, starts the
 * boss appearance. The constructor adds a frame-stepping component to the map actor. It also
 * registers a node-enter behaviour whose open, activate and close callbacks drive the button's
 * frames. Open plays frames 1 to 60 with a sound, activate jumps to 61 and plays to 80, and close
 * and refresh reset the button to a hidden frame 1. Activating removes the node behaviour,
 * destroys the idle effect's animation, stops the friend following, shows the boss and disables
 * map navigation.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapParadise_ActivateBoss : ActorComponent
{
	private LogicMapParadise logicMapParadise;

	private GameEffect ActivateBoss;

	private LogicGotoFrame logicFrame_ActivateBossBtn;

	private LogicEnterNodeGeneric btnBehavior;

	public LogicMapParadise_ActivateBoss(LogicMapParadise i_LogicMapParadise, MovieClip i_Anim, MovieClip ActivateBossBtn)
	{
		logicMapParadise = i_LogicMapParadise;
		ActivateBoss = GameEffect.createFx(i_Anim, ModelFlashAnimationEnum.FX_ACTIVATEBOSS_IDLE, 0f, 0f);
		logicFrame_ActivateBossBtn = new LogicGotoFrame(1, ActivateBossBtn);
		logicFrame_ActivateBossBtn.invisibleOnLastFrame = true;
		logicMapParadise.actor.addComponent(logicFrame_ActivateBossBtn);
		// OpenBtn, ActivateBtn and CloseBtn are handed to the behaviour bound to node 21.
		btnBehavior = new LogicEnterNodeGeneric(logicMapParadise.nodeParadise.getAt(21), OpenBtn, ActivateBtn, CloseBtn, null, null, null, null);
		logicMapParadise.logicEnterNodes.addLogicEnternode(btnBehavior);
		new ViewMapBtnActivate(logicMapParadise.actor, ActivateBossBtn);
	}

	public override void destroy()
	{
		base.destroy();
		if (ActivateBoss != null)
		{
			ActivateBoss.destroy();
		}
	}

	private void OpenBtn()
	{
		// The frame is set to 1 and quickGoto is called before the target becomes 60, so the run
		// up to 60 starts from frame 1.
		logicFrame_ActivateBossBtn.frame = 1;
		logicFrame_ActivateBossBtn.quickGoto();
		logicFrame_ActivateBossBtn.invisibleOnFirstFrame = false;
		logicFrame_ActivateBossBtn.visualMc.visible = true;
		logicFrame_ActivateBossBtn.frame = 60;
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_BTN_SHOW);
	}

	private void ActivateBtn()
	{
		logicFrame_ActivateBossBtn.frame = 61;
		logicFrame_ActivateBossBtn.quickGoto();
		logicFrame_ActivateBossBtn.frame = 80;
		Activate_Boss();
	}

	private void CloseBtn()
	{
		logicFrame_ActivateBossBtn.frame = 1;
		logicFrame_ActivateBossBtn.quickGoto();
		logicFrame_ActivateBossBtn.invisibleOnFirstFrame = true;
		logicFrame_ActivateBossBtn.visualMc.visible = false;
	}

	public override void refresh()
	{
		base.refresh();
		logicFrame_ActivateBossBtn.frame = 1;
		logicFrame_ActivateBossBtn.quickGoto();
		logicFrame_ActivateBossBtn.invisibleOnFirstFrame = true;
		logicFrame_ActivateBossBtn.visualMc.visible = false;
	}

	private void Activate_Boss()
	{
		// The behaviour is removed first, so entering node 21 again no longer reopens or
		// reactivates the button.
		logicMapParadise.logicEnterNodes.removeLogicEnternode(btnBehavior);
		ActivateBoss.renderComponent.animView.destroyAnimation();
		startBossAnim();
		logicMapParadise.logicNavigateInMap.enabled = false;
	}

	private void startBossAnim()
	{
		logicMapParadise.DisactivateFollowFriend();
		logicMapParadise.bossAppear.ShowBoss();
	}

	private void EndActivateBoss()
	{
		ActivateBoss.renderComponent.animView.gotoAndStopLastFrame();
	}

	public MetaMapNode getMyNode()
	{
		return btnBehavior.node;
	}
}
