/*
 * Turns collision clips inside a background MovieClip into attacks. InitCol caches the rectangle,
 * the two spike circles and the col clips of triangle0 to triangle13. Each update converts every
 * clip's origin to world coordinates and attacks Hero.allCollisionEnemy there with a rectangle or
 * a circle. AddToActor calls InitCol before attaching the component, and update relies on that
 * order.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpikeCol : ActorComponent
{
	public MovieClip backMC;
	
	private MovieClip mcColRect;
	
	private MovieClip mcColLeftSpike;
	
	private MovieClip mcColRightSpike;
	
	private List<MovieClip> mcTriangleCol;

	public SpikeCol()
	{
	}
	
	public void InitCol(MovieClip i_BackMC)
	{
		backMC = i_BackMC;
		
		mcColRect = colRect;
		
		mcColLeftSpike = colLeftSpike;
		
		mcColRightSpike = colRightSpike;
		
		mcTriangleCol = new List<MovieClip>();
		// Missing triangles or col children are skipped, so the list can hold fewer than 14 clips.
		for (int Index = 0; Index < 14; Index = Index + 1)
		{
			MovieClip McTriangle = backMC.getChildByName("triangle"+Index) as MovieClip;
			if (McTriangle != null)
			{
				MovieClip McTriangleCol = McTriangle.getChildByName("col") as MovieClip;
				if (McTriangleCol != null)
				{
					mcTriangleCol.Add(McTriangleCol);
				}
			}
		}
	}
	
	public override void update()
	{
		base.update();
		
		// One Point is shared by every attack call in this update.
		Point GlobalP = new Point();
		CreateRectangleAttack(GlobalP, mcColRect);
		CreateCircleAttack(GlobalP, mcColLeftSpike);
		CreateCircleAttack(GlobalP, mcColRightSpike);
		for (int Index=0 ; Index < mcTriangleCol.Count; Index = Index+1)
		{
		    CreateCircleAttack(GlobalP, mcTriangleCol[Index]);
		}
	}
	
	private void CreateRectangleAttack(Point P, MovieClip Mc)
	{
		// The point is reset to the origin so the clip's own registration point is converted; the
		// clip's scales give the rectangle's size.
		P.x = 0;
		P.y = 0;
		P = Mc.localToGlobal(P);
		P = CameraFlash.mainCamera.getCoordInWorld(P.x, P.y);
		CollisionRectangleComponent.attackTargets(actor, Hero.allCollisionEnemy, P.x, P.y, Mc.scaleX, Mc.scaleY, 0);
	}
	
	private void CreateCircleAttack(Point P, MovieClip Mc)
	{
		P.x = 0;
		P.y = 0;
		P = Mc.localToGlobal(P);
		P = CameraFlash.mainCamera.getCoordInWorld(P.x, P.y);
		// The radius is half the scaled width: width 40 at scaleX 1.5 gives 30.
		CollisionCircleComponent.attackTargets(actor, Hero.allCollisionEnemy, P.x, P.y, Mc.scaleX * Mc.width * 0.5f, 0, 0);
	}

	public static SpikeCol AddToActor(Actor a, MovieClip i_BackMC)
	{
		SpikeCol result = new SpikeCol();
		result.InitCol(i_BackMC);
		a.addComponent(result);
		return result;
	}
	
	public MovieClip colRect
	{
		get{ return backMC.getChildByName("colRect") as MovieClip;}
	}
	
	public MovieClip colLeftSpike
	{
		get{ return backMC.getChildByName("colLeftSpike") as MovieClip;}
	}
	
	public MovieClip colRightSpike
	{
		get{ return backMC.getChildByName("colRightSpike") as MovieClip;}
	}
}
