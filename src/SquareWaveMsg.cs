/// <summary>
/// A one-shot spawn that, as soon as its params are applied, resolves its targets and makes
/// SquareWave actors fire from the configured side. It tells either one random idle square or every
/// targeted square, then destroys itself.
/// </summary>
public class SquareWaveMsg : Spawn {
	
	public SquareWaveMsg() {
	}


	
	public override void setRandomPos ()
	{
	}
	
	public ModelSide modelSide;
	
	private bool pickOnlyOneRandom;
	
	private MetaSpawnTarget metaSpawnTarget = new MetaSpawnTarget();
	
	public override void applyParams (MetaSpawnParamGroup metaParams){		
		base.applyParams (metaParams);
		pickOnlyOneRandom = metaParams.getBoolStr("pickOnlyOneRandom");
		
		// The target string must be decoded before appendListOfTarget can build the list.
		metaSpawnTarget.decodeStr(metaParams.getString(ModelParamEnum.TARGET));
		
		modelSide = metaParams.getSide();
		
		VectorFlash<ActorComponent> targets = metaSpawnTarget.appendListOfTarget(new VectorFlash<ActorComponent>());
		
		if(pickOnlyOneRandom) {
			sendMessageOneRandom(targets);
		} else {
			sendMessageToAll(targets);
		}
		// The message lives only for this send and destroys itself right after dispatching.
		destroy();
	}
	
	private void sendMessageOneRandom(VectorFlash<ActorComponent> targets) {
		if(targets.Length <= 0) return;
		SquareWave squareWave = pickRandomNonShooting(targets);
		if(squareWave == null) return;
		squareWave.shootFromMsg(this);
	}
	
	private SquareWave pickRandomNonShooting(VectorFlash<ActorComponent> targets) {
		SquareWave res = null;
		VectorFlash<ActorComponent> tempList = targets.slice();
		int rand = 0;
		while (res == null && tempList.Length > 0) {
			// offset is incremented on each draw, so every draw uses a new seed index from the
			// meta spawn.
			rand = (int)MathFlash.floor(MyMath.randomFromMetaSpawn(metaSpawn, offset++)*tempList.Length);
			
			res = tempList[rand].actor as SquareWave;
			// The candidate is removed before its type is checked, so each actor is tried at most
			// once. Non-SquareWave actors and busy squares are skipped, and if none qualifies the
			// result is null.
			tempList.splice(rand,1);
			if(res != null){
				if(!res.isShooting()) {
					break;
				} else {
					res = null;
				}
			}
		}
		return res;
	}
	
	public void sendMessageToAll(VectorFlash<ActorComponent> targets) {
		for (int i = 0; i < targets.length; i++) {
			LogicListenToSpawnMsg l = targets[i] as LogicListenToSpawnMsg;
			SquareWave squareWave = l.actor as SquareWave;
			// Targets whose actor is not a SquareWave are skipped.
			if(squareWave == null) continue;
			squareWave.shootFromMsg(this);
		}
	}
	private int offset;
	public static SquareWaveMsg create() {
		return new SquareWaveMsg();
	}
}
