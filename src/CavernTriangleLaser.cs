/*
 * A laser triangle spawn built like CavernTriangleGlow. It registers with the enemy manager and
 * shows FX_TRIANGLE_LASER_ANIM parked on its last frame. It replays that animation from frame 1
 * when animGlow is called or the animGlow message arrives. Rotation comes from the ROTATION_OFFSET
 * parameter and is applied to the view in refresh, and setRandomPos places it at the camera
 * centre.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class CavernTriangleLaser : Spawn
{
    public LogicOnOffNextFrame logicOnOff;
    public int rotation;

    public CavernTriangleLaser()
    {
        // Cheat
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);

        // Visuals
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.FX_TRIANGLE_LASER_ANIM);

        logicOnOff = addComponent(new LogicOnOffNextFrame(renderComponent.animView.anim)) as LogicOnOffNextFrame;
        logicOnOff.isOn = true; // On by default

        // Parking on the last frame keeps the laser at the end of its animation until animGlow
        // restarts it.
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


    public void animGlow()
    {
        setAnimToEnd(ModelFlashAnimationEnum.FX_TRIANGLE_LASER_ANIM);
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
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
    }

    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);
        // The offset is truncated to an int before refresh applies it to the view.
        rotation = (int) metaParams.getMetaParam(ModelParamEnum.ROTATION_OFFSET).getSimpleValueAsNumber();
        refresh();
    }

    public override void refresh()
    {
        base.refresh();
        renderComponent.animView.rotation = rotation;
    }

    public static CavernTriangleLaser create()
    {
        return new CavernTriangleLaser();
    }

    public void setToLastFrame()
    {
        renderComponent.animView.gotoAndStopLastFrame();
    }
}
