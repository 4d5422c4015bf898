/// <summary>
/// Shows one coin by frame. refresh puts a null coin model on the clip's last frame, and otherwise
/// on its model's frame, skipping the jump when the clip is already there. Width and height come
/// from the clip's first child, and are zero when there is no child or the model is null.
/// </summary>
public class ViewBeatCoin : ViewBase {
	public ModelCoin modelCoin = ModelCoinEnum.NULL;
	public ViewBeatCoin(Actor actor, MovieClip visualMc) : base(actor, visualMc) {
		visualMc.gotoAndStop(1);
	}

	public override void refresh() {
		base.refresh();
		if (modelCoin.isNull) {
			visualMc.gotoAndStop((int)visualMc.totalFrames);
			return;
		}
		if (visualMc.currentFrame == modelCoin.frame) return;
		visualMc.gotoAndStop(modelCoin.frame);
		visualMc.ConstructFrame();
	}
	public float getWidth() {
		if (modelCoin.isNull) return 0;
		DisplayObject child = visualMc.getChildAt(0);
		if (child == null) return 0;
		return child.width;
	}
	public float getHeight() {
		if (modelCoin.isNull) return 0;
		DisplayObject child = visualMc.getChildAt(0);
		if (child == null) return 0;
		return child.height;
	}
}
