/// <summary>
/// One-shot messenger: when its spawn parameters arrive, it finds the listening components through
/// metaSpawnTarget, asks each FxSpectraStage owner among them to shoot, and then destroys itself.
/// </summary>
public class SpectraRoomMsg : Spawn
{
	private MetaSpawnTarget metaSpawnTarget = new MetaSpawnTarget();

	public SpectraRoomMsg()
	{
	}

	public override void setRandomPos()
	{
	}

	public override void applyParams(MetaSpawnParamGroup metaParams)
	{
		base.applyParams(metaParams);
		VectorFlash<ActorComponent> vectorFlash = metaSpawnTarget.feedAllLogicListenComponent(new VectorFlash<ActorComponent>());
		sendMessageToAll(vectorFlash);
		destroy();
	}

	public void sendMessageToAll(VectorFlash<ActorComponent> a)
	{
		for (int i = 0; i < a.length; i++)
		{
			LogicListenToSpawnMsg logicListenToSpawnMsg = a[i] as LogicListenToSpawnMsg;
			// Listeners on actors that are not FxSpectraStage are skipped.
			FxSpectraStage fxSpectraStage = logicListenToSpawnMsg.actor as FxSpectraStage;
			if (fxSpectraStage == null)
			{
				continue;
			}
			fxSpectraStage.shootFromMsg(this);
		}
	}

	public static SpectraRoomMsg create()
	{
		SpectraRoomMsg result = new SpectraRoomMsg();
		return result;
	}
}
