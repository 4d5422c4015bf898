/*
 * Component that only runs the base update and adds no behavior of its own.
 */
using UnityEngine;


public class LogicSwitchControllerApplet : ActorComponent
{

    public LogicSwitchControllerApplet()
    {

    }

    public override void update()
    {
        base.update();
    }
}
