/*
 * Draws a dotted line from p1 to p2 with a pool of FxContraSkeletonBeamLinkSingle dots. Each
 * update it attacks Hero.allCollisionEnemy with a collision circle at p1 that takes the p1-to-p2
 * vector. Owners set p1 and p2 every update, and d holds p2 - p1, worked out again by each query.
 * Dots are created when needed, spare ones are hidden rather than destroyed, and all are destroyed
 * with the link.
 */
using UnityEngine;

public class FxContraSkeletonBeamLink : Actor
{
	public VectorFlash<FxContraSkeletonBeamLinkSingle> dottedLine = new VectorFlash<FxContraSkeletonBeamLinkSingle>();
	public Point p1 = new Point();
	public Point p2 = new Point();
	public float distBetweenDot = 25f;
	private Point d = new Point();
	private Point dTemp = new Point();
	private Point temp = new Point();
	private Point center = new Point();
	public Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation modelAnim = Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_CONTRA_LINK_1_ANIM;
	public FxContraSkeletonBeamLink()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
	}
	public override void destroy()
	{
		base.destroy();
		destroyAllLink();
	}
	private void destroyAllLink()
	{
		while (dottedLine.Length > 0)
		{
			FxContraSkeletonBeamLinkSingle fxContraSkeletonBeamLinkSingle = dottedLine.pop();
			fxContraSkeletonBeamLinkSingle.destroy();
		}
	}
	/// <summary>
	/// Moves p1 dist units toward p2, e.g. p1 (0,0), p2 (100,0) and dist 8 give p1 (8,0).
	/// </summary>
	public void shortenLink(float dist)
	{
		calculateDelta();
		d.normalize(dist);
		p1.x += d.x;
		p1.y += d.y;
	}
	public override void update()
	{
		base.update();
		calculateDelta();
		refreshDots();
		Vector2 vec = new Vector2(p2.x - p1.x, p2.y - p1.y);
		CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, p1.x, p1.y, 25f, vec.x, vec.y);
	}
	private void calculateDelta()
	{
		d.x = p2.x - p1.x;
		d.y = p2.y - p1.y;
	}
	private void refreshDots()
	{
		float length = d.length;
		// Spacing of zero or less is set to 1, so the count below never divides by zero.
		if (distBetweenDot <= 0f)
		{
			distBetweenDot = 1f;
		}
		// Rounding up covers the whole length, e.g. length 60 at spacing 25 gives 3 dots at 0, 25
		// and 50 from p1.
		int dotCount = MathFlash.ceilInt(length / distBetweenDot);
		temp = new Point(p1.x, p1.y);
		dTemp = new Point(d.x, d.y);
		dTemp.normalize(distBetweenDot);
		float rotation = MyMath.GetRotation(0f, d.x, 0f, d.y);
		for (int i = 0; i < dotCount; i++)
		{
			FxContraSkeletonBeamLinkSingle fxContraSkeletonBeamLinkSingle = getOrCreate(i);
			fxContraSkeletonBeamLinkSingle.setPos(temp.x, temp.y);
			fxContraSkeletonBeamLinkSingle.show(true);
			fxContraSkeletonBeamLinkSingle.modelAnim = modelAnim;
			fxContraSkeletonBeamLinkSingle.renderComponent.animView.rotation = rotation;
			fxContraSkeletonBeamLinkSingle.renderComponent.animView.anim.rotation = rotation;
			fxContraSkeletonBeamLinkSingle.refresh();
			temp.x += dTemp.x;
			temp.y += dTemp.y;
		}
		// Dots past the count stay in the pool, hidden, for when the line grows again.
		hideFrom(dotCount);
	}
	private void hideFrom(int start)
	{
		for (int i = start; i < dottedLine.length; i++)
		{
			FxContraSkeletonBeamLinkSingle fxContraSkeletonBeamLinkSingle = dottedLine[i];
			fxContraSkeletonBeamLinkSingle.show(false);
		}
	}
	private FxContraSkeletonBeamLinkSingle getOrCreate(int i)
	{
		// Indices are requested in order, so at most one new dot is needed per call.
		if (dottedLine.Length <= i)
		{
			createNewDot();
		}
		return dottedLine[i];
	}
	private FxContraSkeletonBeamLinkSingle createNewDot()
	{
		FxContraSkeletonBeamLinkSingle fxContraSkeletonBeamLinkSingle = new FxContraSkeletonBeamLinkSingle();
		dottedLine.push(fxContraSkeletonBeamLinkSingle);
		return fxContraSkeletonBeamLinkSingle;
	}
	public Point getCenter()
	{
		calculateDelta();
		center.x = p1.x + d.x * 0.5f;
		center.y = p1.y + d.y * 0.5f;
		// center is a shared field, so the next call overwrites the returned point.
		return center;
	}
	public Point getDelta()
	{
		calculateDelta();
		// A new copy, so a caller that normalizes it leaves d unchanged.
		dTemp = new Point(d.x, d.y);
		return dTemp;
	}
	public float getRotation()
	{
		calculateDelta();
		return MyMath.GetRotation(0f, d.x, 0f, d.y);
	}
}
