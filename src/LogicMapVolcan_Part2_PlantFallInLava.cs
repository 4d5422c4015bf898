/*
 * Plays the animation of the plant falling into lava and ties camera, shake, sounds, splashes and
 * the next map step to its frames. The constructor only creates the animation at frame 1 and a
 * disabled camera that follows the clip. StartFall runs the animation toward its last frame,
 * registers every frame callback and turns that camera on. Those callbacks switch a single
 * constant shake on and off, and AfterFall at frame 799 calls the map's LavaUp. splashBig is
 * static and is also used by the plant-eat-trail sequence.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapVolcan_Part2_PlantFallInLava : ActorComponent
{
    private LogicMapVolcan_Part2 logicMap;
    private LogicGotoFrame anim_PlantFall;
    private LogicCamFollowMovieClip logicCam; 
    private EffectShakeConstant effectShakeCam;

    public LogicMapVolcan_Part2_PlantFallInLava(LogicMapVolcan_Part2 i_LogicMap, MovieClip animPlantFall)
    {
        logicMap = i_LogicMap;
        anim_PlantFall = new LogicGotoFrame(1, animPlantFall);
        logicMap.actor.addComponent(anim_PlantFall);
        logicCam = logicMap.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
        logicCam.enabled = false;

    }

    public void StartFall()
    {
        // Starts disabled. The shake goes on at frame 59 (startEarthquake), off at 190, on at 489
        // and off at 679.
        effectShakeCam = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 30, 0);
        effectShakeCam.enabled = false;

        anim_PlantFall.frame = anim_PlantFall.visualMc.totalFrames;

        JukeBox.playSound(ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_LAND_ON_ELEVATOR);
        // In C#, 059 is plain decimal 59.
        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback(startEarthquake), 059, anim_PlantFall.visualMc);

        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback<bool>(setShake, false), 190, anim_PlantFall.visualMc);

        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_MUSIC_PLANT_PANIC), 146, anim_PlantFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_PLANT_WHOA), 174, anim_PlantFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_PLANT_SCREAM), 316, anim_PlantFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_PLANT_IN_LAVA), 389, anim_PlantFall.visualMc);
    
        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_LAVA_WAIT), 489, anim_PlantFall.visualMc);

        // Frames 489 and 679 each carry two callbacks, one sound and one shake switch.
        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback<bool>(setShake, true), 489, anim_PlantFall.visualMc);

        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_PLANT_PUSH_PLATFORM), 679, anim_PlantFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback<bool>(setShake, false), 679, anim_PlantFall.visualMc);
   
        // Splashes at frames 394, 676 and 793, each at its own fixed x offset from the clip.
        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback(bumpWater), 394, anim_PlantFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback(bumpWater2), 676, anim_PlantFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback(bumpWater3), 793, anim_PlantFall.visualMc);

        //en fin de fall, on entame la montée de la lave
        LogicCallbackOnFrame.addCallbackOnFrame(anim_PlantFall.actor, new Callback(AfterFall), 799, anim_PlantFall.visualMc);


        logicCam.enabled = true;
        logicCam.visual = camFollowMc;
    }

    private void startEarthquake()
    {
        setShake(true);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_EARTHQUAKE);
        EffectFlashColor.createWithAlpha(0xFFFFFF, 0.75f, 30);
        // Stops only the ambience track of the music selector.
        logicMap.logicMusicSelect.stopMusic();
    }

    private void setShake(bool b)
    {
        effectShakeCam.enabled=b;
    }

    private void PlaySplashSound()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_ISLAND_SPLASH);
    }

    private void PlaySplashSound2()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_ISLAND_SPLASH_ALT);
    }

    private void PlayWhoa()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_VOLCANO_WHOA);
    }
    void bumpWater()
    {
        // x is the clip x minus 149.4 (113 + 36.4), and y is fixed at 644. A clip at x 800
        // splashes at 650.6.
        float x = ((DisplayObject)anim_PlantFall.visualMc).x-113-36.4f;
        EffectFlashColor.createWithAlpha(0xff2071, 0.75f, 60);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_VOLCANO_PANICS);

        logicMap.fxWater.fakeWaveMedium(x, 2);
        splashBig(1, x, 644);
    }

    void bumpWater2()
    {
        // Same scheme with an offset of 557.4 (113 + 444.4) and a weaker wave. bumpWater3 uses 430
        // (113 + 317).
        float x = ((DisplayObject)anim_PlantFall.visualMc).x - 113 - 444.4f;

        logicMap.fxWater.fakeWaveMedium(x, 1);
        splashBig(1, x, 644);
    }

    void bumpWater3()
    {
        
        float x = ((DisplayObject)anim_PlantFall.visualMc).x - 113 - 317f;

        logicMap.fxWater.fakeWaveMedium(x, 1);
        splashBig(1, x, 644);
    }

    private void AfterFall()
    {
        logicMap.LavaUp();
    }

    static public void splashBig(float force, float x, float y)
    {
        // Particle pairs: 20 × force, truncated. Force 1 gives 20 iterations and 40 particles,
        // while force 0.04 gives 0 and spawns nothing.
        int nbParticule = (int)(20 * force);
        float randomSpeed;
        for (int i = 0; i < nbParticule; i++)
        {
            // For random values from 0 to 1 the speed falls between 5 and 8. It is used once to
            // the right and once mirrored to the left.
            randomSpeed = MathFlash.random() * 3 + 5;
            createParticuleBig(randomSpeed * force, x, y);
            createParticuleBig(-randomSpeed * force, x, y);
        }
    }

    static GameEffect createParticuleBig(float force, float x, float y)
    {
        ModelFlashAnimation anim = Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_PINK_ANIM;
        // The spawn point is jittered by up to ±10 in x and y, then px gets another ±40.
        GameEffect p1 = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, anim, x + MathFlash.random() * 20 - 10, y + MathFlash.random() * 20 - 10);
        p1.physicComponent = PhysicComponent.addToActor(p1);
        p1.renderComponent.animView.gotoAndStop(1);
        p1.px += MathFlash.random() * 80 - 40;
        p1.physicComponent.vx = force * 0.5f;
        // vx is half the signed force and vy points up by 4 to 8 times half of |force|; both then
        // get jitter of up to ±half force. For force 6, vx starts at 3 and vy between -12 and -24,
        // and gravity 0.5 pulls the particle back down.
        p1.physicComponent.vy = (MathFlash.random() * -4 - 4) * MathFlash.abs(force) * 0.5f;
        p1.physicComponent.vx += MathFlash.random() * force - force * 0.5f;
        p1.physicComponent.vy += MathFlash.random() * force - force * 0.5f;
        p1.physicComponent.gravY = 0.5f;

        // Starts at scale 0.75 to 1 and eases toward 0 with ease 0.05. destroyActorOnEnd removes
        // the particle when the easing ends.
        float scale = MathFlash.random() * 0.25f + 0.75f;
        EffectScaleBackTo1 lScaleTo1 = EffectScaleBackTo1.addToActor(p1, scale, scale);
        lScaleTo1.ease = 0.05f;
        lScaleTo1.scaleGotoX = 0f;
        lScaleTo1.scaleGotoY = 0f;
        lScaleTo1.destroyActorOnEnd = true;

        return p1;
    }

    public MovieClip camFollowMc
    {
        get
        {
            return (MovieClip)anim_PlantFall.visualMc.getChildByName("camFollowMc");
        }
    }
}
