/*
 * Builds a fan of skeleton beams. start creates num edges at the spawn point, moving out at speed
 * 5 at evenly spaced angles turned by rotationOffset. It then creates one FxContraSkeletonBeam for
 * each pair of edges. Each beam gets its two edges already assigned and copies the group's music
 * sync, outro, warning and position. With num 3, three edges and three beams form a triangle.
 */
using UnityEngine;

public class FxContraSkeletonBeamGroup : Spawn
{
	private float rotationOffset;
	private VectorFlash<FxContraSkeletonBeamEdge> groupEdge = new VectorFlash<FxContraSkeletonBeamEdge>();
	private VectorFlash<FxContraSkeletonBeam> groupLinks = new VectorFlash<FxContraSkeletonBeam>();
	private int num = 2;
	private float speed = 5f;
	public FxContraSkeletonBeamGroup()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
	}
	public override void start()
	{
		base.start();
		for (int i = 0; i < num; i++)
		{
			createEdge();
		}
		createLinks();
	}
	private FxContraSkeletonBeamEdge createEdge()
	{
		FxContraSkeletonBeamEdge fxContraSkeletonBeamEdge = new FxContraSkeletonBeamEdge();
		// 360 / num is integer division done before the float conversion, e.g. num 7 gives steps
		// of 51, not 51.43. groupEdge.length is this edge's index because push comes later.
		float angle = (float)(360 / num * groupEdge.length) + rotationOffset;
		// Turns the offset angle back into the range 0 to 360.
		while (angle >= 360f)
		{
			angle -= 360f;
		}
		fxContraSkeletonBeamEdge.setPos(px, py);
		fxContraSkeletonBeamEdge.physicComponent.vx = MyMath.myCos(angle) * speed;
		fxContraSkeletonBeamEdge.physicComponent.vy = MyMath.mySin(angle) * speed;
		groupEdge.push(fxContraSkeletonBeamEdge);
		return fxContraSkeletonBeamEdge;
	}
	private FxContraSkeletonBeam createLinkFromEdges(FxContraSkeletonBeamEdge edge1, FxContraSkeletonBeamEdge edge2)
	{
		FxContraSkeletonBeam fxContraSkeletonBeam = new FxContraSkeletonBeam();
		fxContraSkeletonBeam.edge1 = edge1;
		fxContraSkeletonBeam.edge2 = edge2;
		fxContraSkeletonBeam.setPos(px, py);
		fxContraSkeletonBeam.syncWithMusic(ModelSpawnEnum.CONTRA_SKELETON_BEAM, this);
		// The group's outro and warning times and its encoded position are copied into the beam's
		// params before applyParams.
		fxContraSkeletonBeam.metaSpawn.metaParams.getTimeline().setOutro(timeline.metaSpawn.metaParams.getTimeline().outroAsNumber());
		fxContraSkeletonBeam.metaSpawn.metaParams.getTimeline().setWarning(timeline.metaSpawn.metaParams.getTimeline().warningAsNumber());
		fxContraSkeletonBeam.metaSpawn.metaParams.getPosition().decode(metaSpawn.metaParams.getPosition().encode());
		fxContraSkeletonBeam.applyParams(fxContraSkeletonBeam.metaSpawn.metaParams);
		groupLinks.push(fxContraSkeletonBeam);
		return fxContraSkeletonBeam;
	}
	private void createLinks()
	{
		for (int i = 0; i < groupEdge.length; i++)
		{
			// j starts at i, and the inequality skips i == j, so each pair is linked once: num
			// edges give num*(num-1)/2 beams, e.g. 4 edges make 6.
			for (int j = i; j < groupEdge.length; j++)
			{
				FxContraSkeletonBeamEdge fxContraSkeletonBeamEdge = groupEdge[i];
				FxContraSkeletonBeamEdge fxContraSkeletonBeamEdge2 = groupEdge[j];
				if (fxContraSkeletonBeamEdge != fxContraSkeletonBeamEdge2)
				{
					createLinkFromEdges(fxContraSkeletonBeamEdge, fxContraSkeletonBeamEdge2);
				}
			}
		}
	}
	public override void setRandomPos()
	{
	}
	public override void initWithMetaspawn(MetaSpawn m)
	{
		base.initWithMetaspawn(m);
		// NUM is rounded to the nearest integer.
		num = Mathf.RoundToInt(m.metaParams.getNumber(ModelParamEnum.NUM));
		rotationOffset = m.metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);
	}
	public static FxContraSkeletonBeamGroup create()
	{
		return new FxContraSkeletonBeamGroup();
	}
}
