/*
 * Moves the actor in a straight line toward pos on each update, at most speed units per step.
 * quickGoto jumps straight to pos.
 */
using UnityEngine;

public class LogicGoto : ActorComponent
{
    public Point pos = new Point();
    public float speed = 5;
    

    #region VARIABLES
    public Point v = new Point();
    #endregion

    #region INIT
    public LogicGoto() : base()
    {
    }
    #endregion

    #region OVERRIDE
    public override void update()
    {
        base.update();
        checkToMove();
    }
    #endregion
    #region METHODS
    public virtual void checkToMove()
    {
        v.x = pos.x - actor.px;
        v.y = pos.y - actor.py;
        // The step is capped at speed: 30 units away at speed 5 moves 5, while 3 units away moves
        // 3 and lands on pos.
        if (v.Length > speed)
            v.normalize(speed);
        move();
    }
    public void move()
    {
        actor.px += v.x;
        actor.py += v.y;
    }
    public void quickGoto()
    {
        actor.px = pos.x;
        actor.py = pos.y;
    }
    #endregion


}
