/*
 * A screen side that maps to an angle and places actors or points against the main camera's view
 * bounds. getAngle is central: the rotation helpers add or subtract 90 and resolve the result
 * through ModelSideEnum.getFromAngle, and the positioning and velocity methods feed it to MyMath's
 * cosine and sine. Edge-placement methods branch on the four direction ids, so the any side
 * matches none of them.
 */
using UnityEngine;

public class ModelSide : ModelBase{
	
	public string nameStr;
	public int index;
	public string indexAsStr;
	
	public ModelSide(string pId, int pIndex) :  base(pId){
		nameStr = pId;
		index = pIndex;
		indexAsStr = index.ToString();
	}
	public override string toString()
	{
		return nameStr;		
	}
	/// <summary>
	/// True for the any side and the null side, the two that name no direction.
	/// </summary>
	public bool hasToPickRandomSide
	{
		get{
			if (isAny)
			{
				return true;
			}
			if (isNull)
			{
				return true;
			}
			return false;
		}
	}
	public bool isUp
	{
		get{
			return id == ModelSideEnum.UP.id;
		}
	}
	public bool isDown
	{
		get{
			return id == ModelSideEnum.DOWN.id;
		}
	}
	public bool isLeft
	{
		get{
		return id == ModelSideEnum.LEFT.id;
		}
	}
	public bool isRight
	{
		get{
		return id == ModelSideEnum.RIGHT.id;
		}
	}
	public bool isAny
	{
		get{
		return id == ModelSideEnum.ANY.id;
		}
	}
	public bool isVertical
	{
		get{
		return id == ModelSideEnum.UP.id || id == ModelSideEnum.DOWN.id ;
		}
	}	
	public bool isHorizontal
	{
		get{
		return id == ModelSideEnum.LEFT.id || id == ModelSideEnum.RIGHT.id ;
		}
	}
	public ModelSide getOpposite()
	{
		if (id == ModelSideEnum.LEFT.id)
		{
			return ModelSideEnum.RIGHT;		
		}	
		if (id == ModelSideEnum.RIGHT.id)
		{
			return ModelSideEnum.LEFT;		
		}	
		if (id == ModelSideEnum.DOWN.id)
		{
			return ModelSideEnum.UP;		
		}	
		if (id == ModelSideEnum.UP.id)
		{
			return ModelSideEnum.DOWN;		
		}	
		return ModelSideEnum.NULL;
	}
	/// <summary>
	/// Degrees: right 0, down 90, left 180, up 270; any other side falls back to 0, the same as
	/// right.
	/// </summary>
	public int getAngle()
	{
		if (id == ModelSideEnum.LEFT.id)
		{
			return 180;		
		}	
		if (id == ModelSideEnum.RIGHT.id)
		{
			return 0;		
		}	
		if (id == ModelSideEnum.DOWN.id)
		{
			return 90;		
		}	
		if (id == ModelSideEnum.UP.id)
		{
			return 270;		
		}	
		return 0;
	}	
	/// <summary>
	/// Example: right (0) plus 90 gives 90, which maps to down; left (180) gives 270, up.
	/// </summary>
	public ModelSide getNextClockWise()
	{	
		return ModelSideEnum.getFromAngle(getAngle()+90);	
	}	
	/// <summary>
	/// Example: right (0) minus 90 gives -90, which getFromAngle wraps to 270, up.
	/// </summary>
	public ModelSide getNextCounterClockWise()
	{	
		return ModelSideEnum.getFromAngle(getAngle()-90);	
	}		
	/// <summary>
	/// Centres the actor on the camera along the edge's axis first, then setToCamEdge pins the
	/// other axis, leaving the actor at the middle of that edge; the any side matches no branch and
	/// leaves the actor unchanged.
	/// </summary>
	public void setToCenterOfEdge(Actor actor)
	{
		if (isNull)
		{
			return;	
		}	
		if (id == ModelSideEnum.LEFT.id)
		{
			actor.py = CameraFlash.mainCamera.py;
			
		}	
		if (id == ModelSideEnum.RIGHT.id)
		{
			actor.py = CameraFlash.mainCamera.py;			
		}	
		if (id == ModelSideEnum.DOWN.id)
		{
			actor.px = CameraFlash.mainCamera.px;			
		}	
		if (id == ModelSideEnum.UP.id)
		{
			actor.px = CameraFlash.mainCamera.px;			
		}		
		setToCamEdge(actor);
	}
	/// <summary>
	/// Moves only the coordinate facing the side; the other one is kept.
	/// </summary>
	public void setToCamEdge(Actor actor)
	{
		if (isNull)
		{
			return;	
		}	
		if (id == ModelSideEnum.LEFT.id)
		{
			actor.px = CameraFlash.mainCamera.boundsFOV.left;
			
		}	
		if (id == ModelSideEnum.RIGHT.id)
		{
			actor.px = CameraFlash.mainCamera.boundsFOV.right;			
		}	
		if (id == ModelSideEnum.DOWN.id)
		{
			actor.py = CameraFlash.mainCamera.boundsFOV.bottom;			
		}	
		if (id == ModelSideEnum.UP.id)
		{
			actor.py = CameraFlash.mainCamera.boundsFOV.top;			
		}
	}
	public void setToCamEdgePoint(Point p)
	{
		if (isNull)
		{
			return;	
		}	
		if (id == ModelSideEnum.LEFT.id)
		{
			p.x = CameraFlash.mainCamera.boundsFOV.left;
			
		}	
		if (id == ModelSideEnum.RIGHT.id)
		{
			p.x = CameraFlash.mainCamera.boundsFOV.right;			
		}	
		if (id == ModelSideEnum.DOWN.id)
		{
			p.y = CameraFlash.mainCamera.boundsFOV.bottom;			
		}	
		if (id == ModelSideEnum.UP.id)
		{
			p.y = CameraFlash.mainCamera.boundsFOV.top;			
		}
	}
	/// <summary>
	/// The offset is added to the coordinate on every side rather than being turned inward, so its
	/// sign alone decides which way the actor moves from the edge.
	/// </summary>
	public void setToCamEdgeWithOffset(Actor actor, float offset)
	{
		if (isNull)
		{
			return;	
		}	
		if (id == ModelSideEnum.LEFT.id)
		{
			actor.px = CameraFlash.mainCamera.boundsFOV.left + offset;
			
		}	
		if (id == ModelSideEnum.RIGHT.id)
		{
			actor.px = CameraFlash.mainCamera.boundsFOV.right + offset;			
		}	
		if (id == ModelSideEnum.DOWN.id)
		{
			actor.py = CameraFlash.mainCamera.boundsFOV.bottom + offset;			
		}	
		if (id == ModelSideEnum.UP.id)
		{
			actor.py = CameraFlash.mainCamera.boundsFOV.top + offset;			
		}
	}	
	/// <summary>
	/// Places the actor half the view width and height from the camera centre along the side's
	/// angle; any and null use angle 0 and so land where right does.
	/// </summary>
	public void setPosOfActor(Actor actor)
	{
		actor.px = CameraFlash.mainCamera.px + MyMath.myCos(getAngle()) * CameraFlash.mainCamera.boundsFOV.width * 0.5f;
		actor.py = CameraFlash.mainCamera.py + MyMath.mySin(getAngle()) * CameraFlash.mainCamera.boundsFOV.height * 0.5f;
	}
	/// <summary>
	/// A Spawn takes its random value from its own MetaSpawn instead of MathFlash.random. Vertical
	/// sides randomise x and horizontal sides randomise y, the coordinate along the edge; any and
	/// null change nothing.
	/// </summary>
	public void setPosOfActorRandomAwayFromBound(Actor actor, int offset)
	{
		Spawn spawn = actor as Spawn;
		float rand = MathFlash.random();
		if (spawn != null)
		{
			rand = MyMath.randomFromMetaSpawn(spawn.metaSpawn, 0);
		}
		if (isVertical)
		{
			actor.px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(rand, offset);			
		}
		else if (isHorizontal)
		{
			actor.py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(rand, offset);
		}
	}
	/// <summary>
	/// Velocity follows the side's angle scaled by speed; any and null move as right does.
	/// </summary>
	public void setVelocity(PhysicComponent physics, float speed)
	{
		physics.vx = MyMath.myCos(getAngle()) * speed;
		physics.vy = MyMath.mySin(getAngle()) * speed;
	}
}
