/*
 * Drives the helicopter's animation state. Each action method swaps the animation model, and the
 * is* queries compare the active model to report the state. fly and flyHit carry the body clip's
 * frame over into the new animation. Child clips (body, eyes, propeller) are found only while a
 * flying animation is active and are null otherwise, which is why HelicoParticule checks isFlying
 * first. setAnim sets updateInternal to false on both eyes after every switch.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class HelicoRenderer : RenderComponent
{
    public HelicoRenderer(DisplayObjectContainer parentVisual)
        : base(parentVisual)
    {
        idle();
    }

    public void show(bool b)
    {
        this.actor.renderComponent.animView.anim.visible=b;
    }

    public void fly()
    {
        // The frame is read before switching, since body comes from the animation that is current
        // at the time.
        int f = this.getCurrentBodyFrame();
        this.setAnim(ModelFlashAnimationEnum.FX_HELICO_FLY_SWITCH_ANIM);
        this.body.gotoAndStop(f);
    }

    public void flyHit()
    {
        int f = this.getCurrentBodyFrame();
        this.setAnim(ModelFlashAnimationEnum.FX_HELICO_FLY_HIT_SWITCH);
        body.gotoAndStop(f);
    }

    private int getCurrentBodyFrame()
    {
        if (body == null)
        {
            // Without a body clip, the start frame depends on animView.scaleX: exactly 1 gives
            // frame 1, and any other value such as -1 gives 31.
            if (animView.scaleX == 1) return 1;
            return 31;
        }
        return body.currentFrame;
    }

    public override void setAnim(ModelFlashAnimation modelAnim)
    {
        base.setAnim(modelAnim);

        // The eye getters go through body, which is null unless the new animation is a flying one,
        // so non-flying animations skip both branches.
        if (eye1 != null)
        {
            eye1.updateInternal = false;
        }
        if (eye2 != null)
        {
            eye2.updateInternal = false;
        }
    }

    public void dance()
    {
        this.setAnim(ModelFlashAnimationEnum.FX_HELICO_DANCE_ANIM);    
    }

    public void idle()
    {
        this.setAnim(ModelFlashAnimationEnum.FX_HELICO_IDLE_ANIM);
    }

    public void crash()
    {
        this.setAnim(ModelFlashAnimationEnum.FX_HELICO_CRASH_ANIM);
    }

    public void throwAnim(Callback callbackOnThrow)
    {
        this.setAnimToAnim(ModelFlashAnimationEnum.FX_HELICO_THROW_ANIM, ModelFlashAnimationEnum.FX_HELICO_IDLE_FLOAT_ANIM);
        // The callback fires at frame 42 or the first later frame reached. HelicoFlyingPhysics
        // uses the same frame to move hero1 back to the helicopter.
        this.animView.addCallbackOnFrameSameFrameOrGreater(callbackOnThrow, 42);
        // Two flip sounds are registered on frame 45 and one on frame 73.
        this.animView.registerSound(45, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP);
        this.animView.registerSound(45, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP_2);
        this.animView.registerSound(73, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP_OUT);
        
    }
    

    public void land()
    {
        this.setAnimToAnim(ModelFlashAnimationEnum.FX_HELICO_LAND_ANIM, ModelFlashAnimationEnum.FX_HELICO_IDLE_ANIM);
    }

    public void takeOff(Callback callbackOnEnd)
    {
        this.setAnimToAnim(ModelFlashAnimationEnum.FX_HELICO_IDLE_TO_FLY_ANIM, ModelFlashAnimationEnum.FX_HELICO_FLY_SWITCH_ANIM);
        this.animView.addEndCallback(callbackOnEnd);
    }

    public void sadToIdle()
    {
        this.setAnimToAnim(ModelFlashAnimationEnum.FX_HELICO_SAD_ANIM, ModelFlashAnimationEnum.FX_HELICO_IDLE_ANIM);
    }


    public bool isDancing()
    {
        return this.animView.modelAnim.isEquals(ModelFlashAnimationEnum.FX_HELICO_DANCE_ANIM);
    }



    public bool isLanding()
    {
        return this.animView.modelAnim.isEquals(ModelFlashAnimationEnum.FX_HELICO_LAND_ANIM);
    }

    internal void animHit()
    {
        // Uses the same animation as crash, so isFlying stays true after a hit.
        this.setAnim(ModelFlashAnimationEnum.FX_HELICO_CRASH_ANIM);
    }

    public bool isTakingOff()
    {
        return this.animView.modelAnim.isEquals(ModelFlashAnimationEnum.FX_HELICO_IDLE_TO_FLY_ANIM);
    }

    /// <summary>
    /// Crash and rush count as flying too, so body, eyes and propeller stay reachable during them.
    /// Take-off, throw and landing do not count as flying.
    /// </summary>
    public bool isFlying()
    {
        if (this.animView.modelAnim.isEquals(ModelFlashAnimationEnum.FX_HELICO_FLY_SWITCH_ANIM))
        {
            return true;
        }
        if (this.animView.modelAnim.isEquals(ModelFlashAnimationEnum.FX_HELICO_FLY_HIT_SWITCH))
        {
            return true;
        }
        if (this.animView.modelAnim.isEquals(ModelFlashAnimationEnum.FX_HELICO_RUSH_IDLE_ANIM))
        {
            return true;
        }
        if (this.animView.modelAnim.isEquals(ModelFlashAnimationEnum.FX_HELICO_CRASH_ANIM))
        {
            return true;
        }
        return false;
    }

    public bool isThrowing()
    {
        return this.animView.modelAnim.isEquals(ModelFlashAnimationEnum.FX_HELICO_THROW_ANIM);
    }

    public void Rush()
    {
        this.setAnim(ModelFlashAnimationEnum.FX_HELICO_RUSH_IDLE_ANIM);
    }



    public bool isDancingFrameOfFloor()
    {
        if (!this.isDancing())
        {
            return false;
        }
        int currFrame = animView.getCurrentFrame();
        // True on frames 20 and 40 and on the last three frames. With 60 frames, that means 20,
        // 40, 58, 59 and 60.
        if (currFrame == 20) return true;
        if (currFrame == 40) return true;
        if (currFrame >= animView.getNbFrames() - 2) return true;
        return false;
    }


    public MovieClip body
    {
        get
        {
            // Looked up on every access; null unless a flying animation is active and loaded.
            return this.getMcFromFlyingAnim("body");
        }
    }

    public DisplayObject eye1
    {
        get
        {
            if (body == null)
            {
                return null;
            }
            return body.getChildByName("eye1");
        }
    }

    public DisplayObject eye2
    {
        get
        {
            if (body == null)
            {
                return null;
            }
            return body.getChildByName("eye2");
        }
    }

    public MovieClip helice
    {
        get
        {
            if (body == null)
            { 
                return null;
            }
            return (MovieClip)body.getChildByName("helice");
        }
    }

    public MovieClip heroThrown
    {
        get
        {
            // Unlike the other child getters this is not gated by isFlying. It reads the current
            // animation directly, so it also serves the throw and take-off animations.
            return (MovieClip)this.animView.anim.getChildByName("heroMc");
        }
    }

    public MovieClip getMcFromFlyingAnim(string str)
    {
        if (!this.isFlying())
        {
            return null;
        }
        // Makes sure an animation instance is loaded before its children are searched.
        if (!this.animView.hasAnim())
        {
            return null;
        }

        return this.animView.anim.getChildByName(str) as MovieClip;
    }

} 
