/*
 * Two-step tutorial screen that holds on frame 30 until all players are active, the secret skip is
 * pressed or 240 waiting units pass, then plays from frame 35 toward the second instruction. On
 * reaching idle frame 335 it waits 200 units and closes if the clip is still within frames 75 to
 * 340. The skip input also closes it during that range.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
using flash.display;

public class UI_Tutorial:UIOpenClose{

	/// <summary>
	/// The screen idles on frame 335 and its closing animation starts at 340.
	/// </summary>
	public UI_Tutorial():base(ModelFlashAnimationEnum.UI_TUTORIAL_ANIM,335,340){
		renderComponent.animView.addCallbackOnFrame(new Callback(stopOnInstruction1),30);
		renderComponent.animView.fps = 60;
		new ViewButtonTuto(this,pressXMc);
		new ViewButtonTuto(this,btnX);
		refresh();
	}

	protected override void onIdle () {
		base.onIdle ();
		CallbackWaitEffect.addWaitCallFctToActor(this,closeIfOnIdleFrame,200);
	}

	void closeIfOnIdleFrame (){
		if(!isOnInstruction2())return;
		close ();
	}

	void stopOnInstruction1(){
		renderComponent.animView.gotoAndStop (30);
		CallbackWaitEffect.addWaitCallFctToActor(this,afterIntructions1,240);
	}

	void afterIntructions1(){
		if(!isOnInstruction1())return;
		renderComponent.animView.gotoAndPlay (35);
	}

	public override void update () {
		base.update ();
		if(isOnInstruction1()){
			// isOnInstruction1 also holds for frames before 30, so joining or skipping during the
			// intro jumps straight to frame 35.
			if(is4PlayerJoined() || InputManager.inputSecretSkip())afterIntructions1();
		}else if(isOnInstruction2()){
			if(InputManager.inputSecretSkip())closeIfOnIdleFrame ();
		}
	}

	bool is4PlayerJoined(){
		return PlayerManager.instance.isAllPlayerActive();
	}

	public bool isOnInstruction1 (){
		return renderComponent.animView.getCurrentFrame()  <= 30;
	}

	public bool isOnInstruction2 (){
		if(renderComponent.animView.getCurrentFrame()  < 75)return false;
		if(renderComponent.animView.getCurrentFrame()  > 340)return false;
		return true;
	}

	#region SHOW
	public static UI_Tutorial showTuto(Callback callbackOnClose){
		// callbackOnClose is set by the initializer, after the constructor has run.
		return new UI_Tutorial(){callbackOnClose = callbackOnClose};
	}
	#endregion

	#region VISUAL_GETTERS
	public MovieClip demoMc => (MovieClip)visual.getChildByName("demoMc");
	public MovieClip pressXMc => (MovieClip)demoMc.getChildByName("pressXMc");
	public MovieClip tutoBox2 => (MovieClip)visual.getChildByName("tutoBox2");
	public MovieClip btnX => (MovieClip)tutoBox2.getChildByName("btnX");
	#endregion
}
