/// <summary>
/// Plays the rewind transition for the elevator map. addToActor stores the middle callback and adds
/// the component to the map's actor, and start() then creates a speed line at alpha 0 plus
/// zero-strength shakes on the camera and the line. In phase 0 the line's alpha rises by 0.1 per
/// update; on reaching 1, after about ten updates, phase 1 begins and midCallback fires once. Phase
/// 1 counts down 3 seconds of frame time, then finishAnim removes the shakes and line, plays the
/// end effect at 30 fps, shakes the camera, calls the map's AfterRewind and removes this component.
/// </summary>
public class LogicMapCavern_Elevator_Rewind : ActorComponent
{
    public int phase;
    public UIEffect speedLine;
    public EffectShakeConstant shake;
    public EffectShakeConstant shakeLine;
    public Callback midCallback;

    private LogicMapCavern_Elevator logicMapVolcan_Elevator;

    private float rewindDelay;

    public LogicMapCavern_Elevator_Rewind(LogicMapCavern_Elevator i_LogicMap)
    {
        this.logicMapVolcan_Elevator = i_LogicMap;
    }

    public override void start()
    {
        base.start();
        rewind();
    }

    private void rewind()
    {
        //REWIND
        this.rewindDelay = 3;
        this.phase =0;

        this.speedLine = UIEffect.createStaticUiFx(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SPEED_LINE_ANIM, 0,0);
        ((DisplayObject)this.speedLine.renderComponent.animView.anim).alpha = 0;
        
        this.shake = EffectShakeConstant.addToActorConstant( CameraFlash.mainCamera, 0, 0);
        this.shakeLine = EffectShakeConstant.addToActorConstant( this.speedLine, 0, 0);
    }

    public override void update()
    {
        base.update();
        if (this.phase == 0)
        {
            if (!speedLine.destroyed)
            {
                // SPEED LINE alpha from 0 to 1
                if (((DisplayObject)this.speedLine.renderComponent.animView.anim).alpha < 1)
                {
                    ((DisplayObject)this.speedLine.renderComponent.animView.anim).alpha +=0.1f;
                }
                else
                {
                    ((DisplayObject)this.speedLine.renderComponent.animView.anim).alpha = 1;
                    this.phase = 1;
                    if (this.midCallback != null) {
                        this.midCallback.DoCallback();
                    }
                }
            }
        }
        else if (this.phase == 1)// wait 3 sec
        {
            rewindDelay -= UnityEngine.Time.deltaTime;
            if (rewindDelay <= 0)
            {
                this.finishAnim();
            }
        }
    }

    private void finishAnim()
    {
        if (this.destroyed)
        {
            return;
        }

        shake.destroyAndRemoveFromActor();
        shakeLine.destroyAndRemoveFromActor();
        this.speedLine.destroy();
        UIEffect fxRewindEnd = UIEffect.createStaticUiFx(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SPEED_LINE_END_ANIM, 0,0);
        fxRewindEnd.renderComponent.animView.fps = 30;
        EffectShake.addToActor(CameraFlash.mainCamera, 50, 50);


        logicMapVolcan_Elevator.AfterRewind();
        destroyAndRemoveFromActor();
    }


    public static LogicMapCavern_Elevator_Rewind addToActor(LogicMapCavern_Elevator i_LogicMap, Callback i_MidRewind)
    {

        LogicMapCavern_Elevator_Rewind logicMapVolcan_Elevator_Rewind = new LogicMapCavern_Elevator_Rewind(i_LogicMap);
        logicMapVolcan_Elevator_Rewind.midCallback = i_MidRewind;
        i_LogicMap.actor.addComponent(logicMapVolcan_Elevator_Rewind);
        return logicMapVolcan_Elevator_Rewind;
    }
}
