/*
 * Runs the lobby coin minigame. A timer spawns a coin 5 s after creation and every 3 s after that
 * while viewBank is set, and collecting a coin pays its value and plays the grab effects. destroy
 * removes every coin still in the list.
 */
using UnityEngine;
using Assets.src.com.jsb.effect;

public class LogicLobbyCoinGameplay : ActorComponent {
	public ViewBeatPointsBank viewBank;
	public VectorFlash<CoinToCollect> list = new VectorFlash<CoinToCollect>();
	SimpleTimerTimeBased simpleTimer = new SimpleTimerTimeBased();

	public LogicLobbyCoinGameplay()
	{
		simpleTimer.waitMaxInMs = 5000;
		simpleTimer.reset();
	}
	
	public override void destroy ()
	{
		base.destroy ();
		destroyAllCoins();
	}

	void destroyAllCoins() {
		while (list.length > 0) {
			CoinToCollect coin = list.pop();
			// Coins already destroyed elsewhere are popped and skipped.
			if(coin.destroyed) continue;
			coin.destroy();
		}
	}

	public override void update ()
	{
		base.update ();
		simpleTimer.update();
		checkForNextCoin ();
	}

	private void checkForNextCoin() {
		if(!simpleTimer.isCompleted()) {
			return;
		}
		// Without a bank no coin is made, but the timer stays completed, so a coin appears on the
		// first update after viewBank is set.
		if(viewBank == null) {
			return;
		}


		simpleTimer.waitMaxInMs = 3000;
		simpleTimer.reset();
		createCoin();
	}

	private CoinToCollect createCoin() {
		CoinToCollect coin = new CoinToCollect(ModelCoinEnum.COIN_1);
		coin.callbackOnCollect = new Callback<CoinToCollect> (onCollectCoin, coin);
		coin.setToEdge();
		list.push(coin);
		return coin;
	}

	public void fadeAllCoin() {
		for (int i = 0; i < list.length; i++) {
			list[i].fadeOut();
		}
	}
	
	private void onCollectCoin(CoinToCollect coinCollect) {
		if (viewBank == null) {
			return;
		}

		// Value is added before any effect, and only when a bank view is present.
		MetaGameProgress.instance.addBPToPlayerOnly ((uint)coinCollect.modelCoin.coinValue);
		
		// Flying coin effect from the collected coin's animation to the bank's visual.
		FxUIBPCoin fxCoin = FxUIBPCoin.create (coinCollect.modelCoin,
		                                       coinCollect.renderComponent.animView.anim,
		                                       viewBank.visual,
		                                       false);
		
		fxCoin.viewBank = viewBank;
		fxCoin.startAnim ();
		
		GameEffectPlayOnce fxGrabCoin = GameEffectPlayOnce.createStaticFx (CameraFlashContainers.instance.foreFxVisual,
		                                                                   Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_RIPPLE_ANIM,
		                                                                   coinCollect.px,
		                                                                   coinCollect.py);
		fxGrabCoin.renderComponent.animView.setScale (0.5f);
		
		ModelSoundEnum.playRandomGrabCoin ();
	}
	
}
