/// <summary>
/// A one-shot spawn that decodes its targets and calls strike on every targeted FxTryThisStage or
/// TryThisBlackHole. It passes itself so those actors can read its timeline, then destroys itself.
/// </summary>
public class TryThisBlackHoleMsg : Spawn {
	public TryThisBlackHoleMsg() {
	}
	public override void setRandomPos ()
	{
	}
	
	private MetaSpawnTarget metaSpawnTarget = new MetaSpawnTarget();
	
	public bool isHalf;
	
	public override void applyParams (MetaSpawnParamGroup metaParams){		
		base.applyParams (metaParams);
		metaSpawnTarget.decodeStr(metaParams.getString(ModelParamEnum.TARGET));
		isHalf = metaParams.getBoolStr("isHalf");
		VectorFlash<ActorComponent> targets = metaSpawnTarget.appendListOfTarget(new VectorFlash<ActorComponent>());
		sendMessageToAll(targets);
		destroy();
	}
	
	public void sendMessageToAll(VectorFlash<ActorComponent> targets) {
		for (int i = 0; i < targets.length; i++) {
				LogicListenToSpawnMsg l = targets[i] as LogicListenToSpawnMsg;

			// Both checks run on each target, and each ignores actors of the other type.
			checkForStage(l);
			checkForBlackHole(l);
		}
	}
	
	private void checkForStage(LogicListenToSpawnMsg l) {
		FxTryThisStage f = l.actor as FxTryThisStage;
		
		if(f == null) return;
		
		f.strike(this);
	}
	
	private void checkForBlackHole(LogicListenToSpawnMsg l) {
		TryThisBlackHole f = l.actor as TryThisBlackHole;
		
		if(f == null) return;
		f.strike(this);
	}
	
	public static TryThisBlackHoleMsg create() {
		return new TryThisBlackHoleMsg();
	}
}
