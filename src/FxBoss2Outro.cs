/// <summary>
/// A spawn with no position that drives the Boss2Outro UI. On construction it registers itself and
/// removes one earlier instance if there are two or more. On start it creates the UI, and it passes
/// every received message to it, so messages must not arrive before start.
/// </summary>
public class FxBoss2Outro : Spawn
{
	private Boss2Outro ui;
	public FxBoss2Outro()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		destroyOtherBoss2Outro();
		refresh();
	}
	public override void start()
	{
		base.start();
		ui = new Boss2Outro();
	}
	public override void receiveMessage(string str)
	{
		base.receiveMessage(str);
		ui.onReceiveMsg(str);
	}
	public static void destroyOtherBoss2Outro()
	{
		VectorFlash<Actor> vectorFlash = MainGame.instance.gameSceneManager.gameScene.enemyManager.appendAllInstanceOf(typeof(FxBoss2Outro), new VectorFlash<Actor>());
		// The count includes the new instance, so with two or more the first one the manager lists
		// is destroyed.
		if (vectorFlash.Length > 1)
		{
			FxBoss2Outro fxBoss2Outro = vectorFlash[0] as FxBoss2Outro;
			fxBoss2Outro.destroy();
		}
	}
	public override void setRandomPos()
	{
	}
	public static FxBoss2Outro create()
	{
		return new FxBoss2Outro();
	}
}
