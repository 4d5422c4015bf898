/*
 * Actor component that adds nothing to start or update and always reports music progress as zero.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class DEPRECATED_LogicMusicParadiseIntro : ActorComponent
{
	public override void start()
	{
		base.start();
	}

	public override void update()
	{
		base.update();
	}

	public float musicProgressionPrct()
	{
		return 0f;
	}
}
