/// <summary>
/// Wraps an FxFractalTriangle and forwards iteration, position and destruction to it. start runs
/// one iteration and then starts the Boss2 outro mode; refresh copies px,py onto the triangle.
/// fxTriangleOutroFirst is destroyed only when it was set.
/// </summary>
public class FxBoss2OutroFractalTriangle : Actor
{
	public FxFractalTriangle fxFractalTriangle;
	private GameEffect fxTriangleOutroFirst;
	public FxBoss2OutroFractalTriangle()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		fxFractalTriangle = new FxFractalTriangle();
		px = 0f;
		py = 0f;
		refresh();
	}
	public override void destroy()
	{
		base.destroy();
		fxFractalTriangle.destroy();
		if (fxTriangleOutroFirst != null)
		{
			fxTriangleOutroFirst.destroy();
		}
	}
	public override void start()
	{
		base.start();
		fxFractalTriangle.iterate();
		fxFractalTriangle.startForBoss2Outro();
	}
	public void iterate()
	{
		fxFractalTriangle.iterate();
	}
	public override void refresh()
	{
		base.refresh();
		fxFractalTriangle.px = px;
		fxFractalTriangle.py = py;
		fxFractalTriangle.refresh();
	}
}
