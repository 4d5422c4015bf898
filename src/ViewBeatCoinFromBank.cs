/// <summary>
/// Wraps a coin built from the given clip. Each update moves the coin animation's x a tenth of the
/// remaining gap toward gotoX, so x 0 with gotoX 100 gives 10, then 19.
/// </summary>
class ViewBeatCoinFromBank : ActorComponent {
	public ViewBeatCoinDynamic viewCoin;
	public float gotoX;
	public ViewBeatCoinFromBank(Actor actor, MovieClip movieClip) {
		viewCoin = ViewBeatCoinDynamic.create(actor, movieClip);
		actor.addComponent(this);
	}

	public override void update() {
		base.update();
		viewCoin.viewAnim.anim.x += (gotoX - viewCoin.viewAnim.anim.x) * 0.1f;
	}

	public override void refresh() {
		base.refresh();
		viewCoin.refresh();
	}
}
