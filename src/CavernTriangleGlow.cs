/*
 * A glowing triangle spawn that plays one of four glow or appear animations on request and fires
 * RoundSpikes projectiles. It can fire sideways toward the camera's x, or at the camera centre
 * with a seeded random spread. Each animation is started by setAnimToEnd from frame 1, and the
 * on/off logic is re-pointed at the new animation object. Rotation comes from the ROTATION_OFFSET
 * parameter and is pushed to the view in refresh. The numShoot counter advances with every shot
 * and selects the seeded random value used by shootAtCenter.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class CavernTriangleGlow : Spawn
{
    public static bool doFlashColor = true;
    public LogicOnOffNextFrame logicOnOff;

    public int rotation;
    private int numShoot = 0;

    public CavernTriangleGlow()
    {
        // Cheat
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);

        // Visuals
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.EMPTY);

        logicOnOff = addComponent(new LogicOnOffNextFrame(renderComponent.animView.anim)) as LogicOnOffNextFrame;
        logicOnOff.isOn = true; // On by default

        // Parks on the last frame of the EMPTY animation, which isInvisible reports as invisible
        // until a glow or appear animation is set.
        renderComponent.animView.gotoAndStop(renderComponent.animView.getNbFrames());
    }

    public override void receiveMessage(string str)
    {
        base.receiveMessage(str);
        switch (str)
        {
            case "animGlow":
                animGlow();
                break;
        }
    }

    public void animAppear()
    {
        setAnimToEnd(ModelFlashAnimationEnum.FX_TRIANGLE_GLOW_APPEAR_ANIM);
    }
    public void animAppearSmall()
    {
        setAnimToEnd(ModelFlashAnimationEnum.FX_TRIANGLE_GLOW_APPEAR_SMALL_ANIM);
    }
    public void animGlow()
    {
        setAnimToEnd(ModelFlashAnimationEnum.FX_TRIANGLE_GLOW_ANIM);
    }
    public void animGlowSmall()
    {
        setAnimToEnd(ModelFlashAnimationEnum.FX_TRIANGLE_GLOW_SMALL_ANIM);
    }

    private void setAnimToEnd(ModelFlashAnimation animId)
    {
        renderComponent.setAnim(animId);
        renderComponent.animView.gotoAndStop(1);

        // The on/off logic is pointed at the animation now in the view, so it toggles this one
        // rather than the one captured in the constructor.
        logicOnOff.visualToToggle = renderComponent.animView.anim;
    }

    public override void setRandomPos()
    {
        // Places the triangle at the camera centre.
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
    }

    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);
        rotation = (int)metaParams.getMetaParam(ModelParamEnum.ROTATION_OFFSET).getSimpleValueAsNumber();
        refresh();
    }

    public override void refresh()
    {
        base.refresh();
        renderComponent.animView.rotation = rotation;
    }

    public static CavernTriangleGlow create()
    {
        return new CavernTriangleGlow();
    }

    public RoundSpikes shootHorizontal()
    {
        RoundSpikes roundSpikes = new RoundSpikes();
        roundSpikes.px = px;
        roundSpikes.py = py;

        roundSpikes.size = 50;

        // Direction is toward the camera's x: a spike right of the camera gets -1 and one left of
        // it gets 1. If px equals the camera x exactly, neither branch runs, and pTemp.x keeps
        // whatever the shared static point held from the previous shot.
        if (roundSpikes.px > CameraFlash.mainCamera.px)
        {
            pTemp.x = -1;
        }
        if (roundSpikes.px < CameraFlash.mainCamera.px)
        {
            pTemp.x = 1;
        }
        pTemp.y = 0;

        // Gravity points toward the camera at 0.1 per unit, while the starting vx is ten times
        // larger and points the opposite way. For pTemp.x = 1, gravX = 0.1 and vx = -1, so the
        // spike first moves away and is then pulled back.
        roundSpikes.physicComponent.gravX = pTemp.x*0.1f;
        roundSpikes.physicComponent.gravY = pTemp.y * 0.1f;


        roundSpikes.physicComponent.vx = -roundSpikes.physicComponent.gravX*10;
        roundSpikes.physicComponent.vy = 0;

        numShoot++;

        return roundSpikes;
    }
    /// <summary>
    /// Scratch point shared by both shooting methods and by all instances, so its values only mean
    /// something within one call.
    /// </summary>
    private static Point pTemp = new Point();
    public void shootAtCenter()
    {
        RoundSpikes roundSpikes = new RoundSpikes();
        roundSpikes.px = px;
        roundSpikes.py = py;

        roundSpikes.size = 50;

        pTemp.x = CameraFlash.mainCamera.px - px;
        pTemp.y = CameraFlash.mainCamera.py - py;
        float rot = MyMath.GetRotationFromVelocity(pTemp.x, pTemp.y);
        // Scales the seeded random value by 30 and subtracts 15. A value of 0.5 leaves the aim on
        // the camera centre, while 0 or 1 turn it 15 either way. Using numShoot as the index gives
        // each shot its own value.
        rot += MyMath.randomFromMetaSpawn(metaSpawn, numShoot) * 30 - 15;

        pTemp.x = MyMath.myCos(rot);
        pTemp.y = MyMath.mySin(rot);

        roundSpikes.physicComponent.gravX = pTemp.x *0.1f;
        roundSpikes.physicComponent.gravY = pTemp.y * 0.1f;

        // Unlike shootHorizontal, the spike starts at rest and is driven only by gravity along the
        // aim direction.
        roundSpikes.physicComponent.vx = 0;
        roundSpikes.physicComponent.vy = 0;

        numShoot++;
    }

    public bool isInvisible()
    {
        return renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.EMPTY);
    }
    public bool isIdle()
    {
        if (renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.FX_TRIANGLE_GLOW_SMALL_ANIM))
        {
            return true;
        }
        // The small glow animation counts as idle on every frame; any other animation counts as
        // idle only once it is past frame 10.
        return renderComponent.animView.getCurrentFrame() > 10;

    }
    public void setToLastFrame()
    {
        renderComponent.animView.gotoAndStopLastFrame();
    }
}
