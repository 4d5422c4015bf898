/*
 * Scrolls six side strips of a looping cavern background vertically. The constructor creates the
 * background effect in the fore effects layer and collects its named side children. Each update
 * moves every strip by the map's BG_SPEED, scaled by frame time and game speed, and wraps strips
 * past ±1000 by 2370 so they cycle endlessly. destroy removes the background effect.
 */
using System.Collections.Generic;

public class LogicMapCavern_Elevator_ParalaxManager : ActorComponent
{
    private LogicMapCavern_Elevator logicMapElevator;

    private List<DisplayObject> allParalax;

    private GameEffect BGLoop;
    
    public LogicMapCavern_Elevator_ParalaxManager(LogicMapCavern_Elevator i_LogicMap)
    {
        logicMapElevator = i_LogicMap;
        BGLoop = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_ELEVATOR_BG_LOOP_CAVERN, 0, 0);

        // The side getters read children of BGLoop, so the list can only be filled after BGLoop
        // exists.
        allParalax = new List<DisplayObject>();
        allParalax.Add(this.side_L_0);
        allParalax.Add(this.side_L_1);
        allParalax.Add(this.side_L_2);
        allParalax.Add(this.side_R_0);
        allParalax.Add(this.side_R_1);
        allParalax.Add(this.side_R_2);
    }
    public override void destroy()
    {
        base.destroy();
        if (BGLoop!=null)
        {
            BGLoop.destroy();
        }
    }
    
    public override void update()
    {
        base.update();
        foreach (DisplayObject child in this.allParalax)
        {
            // The same offset applies to every strip. It is negative when BG_SPEED or the game
            // speed is negative, which reverses the scroll and the wrap direction.
            float val =(UnityEngine.Time.deltaTime * logicMapElevator.BG_SPEED * GameSpeed.getSpeed());
            child.y += val;
            if (val>= 0)
            {
                // Example: scrolling down, a strip at y 1005 is moved to 1005 − 2370 = −1365,
                // above the other strips, and keeps moving down.
                if (child.y >= 1000f)
                {
                    child.y -= 2370;
                }
            }else
            {
                if (child.y <= -1000f)
                {
                    child.y += 2370;
                }
            }
        }
      
    }

    public DisplayObject side_L_0
    {
        get { return BGLoop.renderComponent.animView.anim.getChildByName("side_L_0"); }
    }

    public DisplayObject side_L_1
    {
        get { return BGLoop.renderComponent.animView.anim.getChildByName("side_L_1"); }
    }

    public DisplayObject side_L_2
    {
        get { return BGLoop.renderComponent.animView.anim.getChildByName("side_L_2"); }
    }

    public DisplayObject side_R_0
    {
        get { return BGLoop.renderComponent.animView.anim.getChildByName("side_R_0"); }
    }

    public DisplayObject side_R_1
    {
        get { return BGLoop.renderComponent.animView.anim.getChildByName("side_R_1"); }
    }

    public DisplayObject side_R_2
    {
        get { return BGLoop.renderComponent.animView.anim.getChildByName("side_R_2"); }
    }
}
