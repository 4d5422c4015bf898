/*
 * Runs the helicopter section of the map. startFromAfterGamePlay builds the helicopter near the
 * helicoEnd clip, registers its collision callbacks and points the camera at it. Collision physics
 * turns on only after a wait of 5. Each named checkpoint reached records a respawn point and
 * retunes the zoom and camera bounds for the next stretch. checkPoint4 takes input away, sets a
 * fixed upward-axis input and calls the map's gotoPart3.
 */
using UnityEngine;

public class LogicMapIndustry_Part2_Helico : ActorComponent
{
    public Helico helico;

    LogicMapIndustry_Part2 logicMap;
    bool cameraZoomedOut;
    bool finalPartZoom;
    bool finalMoveBot;
    bool endTransition;

    public Point pCheckPoint = new Point();

    public LogicMapIndustry_Part2_Helico(LogicMapIndustry_Part2 logicMapIndustry_Part2)
    {
        this.logicMap = logicMapIndustry_Part2;
    }

    void buildHelico()
    {
        helico = new Helico(logicMap.actorMapLogic);
        // Starting spot is offset from the helicoEnd clip by +160 on x and -85 on y.
        helico.px = logicMap.helicoEnd.x + 160;
        helico.py = logicMap.helicoEnd.y - 85;
        helico.helicoRender.fly();
        helico.helicoCollisionsPhysic.AddCollisions(this.actor.renderComponent.animView.anim,HelicoDie, CheckPointReached);
        helico.helicoControl.speed = 1.5f;

        // The start position is the first checkpoint, so it holds before any checkpoint is
        // touched.
        pCheckPoint.x = helico.px;
        pCheckPoint.y = helico.py;

        // Collisions stay off until setPhysic runs after the wait, and the collision and room
        // clips are shown now.
        helico.helicoCollisionsPhysic.enabled = false;
        logicMap.collisionMc.visible = true;
        logicMap.firstRoomMc.visible = true;
        CallbackWaitEffect.addWaitCallFctToActor(helico, setPhysic, 5);
    }

    void setPhysic()
    {
        helico.helicoCollisionsPhysic.enabled = true;
        // With the debug flag set, the helicopter and camera jump to a fixed late position. A
        // collision update runs at once so checkpoints there register.
        if (LogicMapIndustry_Part2.DEBUGFastCheckPoint)
        {
            helico.px = 5460f;
            helico.py = -881;
            CameraFlash.mainCamera.px = helico.px;
            CameraFlash.mainCamera.py = helico.py;
            this.logicMap.actorMapLogic.cameraLogic.quickZoom(0.6f);

            helico.helicoCollisionsPhysic.update();
        }
    }

    void HelicoDie()
    {
    }

    void CheckPointReached(HelicoCollision hCol)
    {
        // Respawn point is taken from the checkpoint's screen rect, not from the helicopter's
        // position.
        pCheckPoint.x = hCol.CheckInScreenRect.x;
        pCheckPoint.y = hCol.CheckInScreenRect.y;

        if (hCol.mc.name == "checkPoint0")
        {
            logicMap.actorMapLogic.cameraLogic.zoomAt(0.6f);
            logicMap.actorMapLogic.cameraLogic.zoomEase.ease = 0.01f;
            logicMap.actorMapLogic.cameraLogic.follow.minX = -1081.95f;
            logicMap.actorMapLogic.cameraLogic.follow.minY = -1221f;
            logicMap.actorMapLogic.cameraLogic.follow.maxY = -1125.7f;
            logicMap.actorMapLogic.cameraLogic.follow.hardLock = false;
               
        }

        if (hCol.mc.name == "checkPoint1")
        {
            logicMap.actorMapLogic.cameraLogic.zoomAt(0.6f);
            logicMap.actorMapLogic.cameraLogic.zoomEase.ease = 0.001f;
            logicMap.actorMapLogic.cameraLogic.follow.minY = -1221f;
            logicMap.actorMapLogic.cameraLogic.follow.maxY = -1125.7f;
            logicMap.actorMapLogic.cameraLogic.follow.maxX = 5088.65f;

        }
        if (hCol.mc.name == "checkPoint2")
        {
            logicMap.actorMapLogic.cameraLogic.zoomAt(0.6f);
            logicMap.actorMapLogic.cameraLogic.zoomEase.ease = 0.001f;
            logicMap.actorMapLogic.cameraLogic.follow.minX = 4572.3f ;
            logicMap.actorMapLogic.cameraLogic.follow.maxX = 4953.6f;
            logicMap.actorMapLogic.cameraLogic.follow.minY=-988.7f;
            logicMap.actorMapLogic.cameraLogic.follow.maxY = 717.2f;
        }

        if (hCol.mc.name == "checkPoint3")
        {
            // Dividing by 0.84 zooms this stretch to about 0.714 instead of 0.6.
            logicMap.actorMapLogic.cameraLogic.zoomAt(0.6f / 0.84f);
            logicMap.actorMapLogic.cameraLogic.zoomEase.ease = 0.001f;
            logicMap.actorMapLogic.cameraLogic.follow.minX = 805.55f;
            logicMap.actorMapLogic.cameraLogic.follow.maxX =4672.3f;
            logicMap.actorMapLogic.cameraLogic.follow.minY = 540.2f;
            // Allows 177 units of vertical camera travel above 540.2.
            logicMap.actorMapLogic.cameraLogic.follow.maxY = 540.2f+177;
            logicMap.actorMapLogic.cameraLogic.follow.offsetY = 100;
        }

        if (hCol.mc.name == "checkPoint4")
        {
            // Collisions off and input ignored without being reset, so the fixed moveInput of (0,
            // 1) keeps driving the helicopter until the map switches.
            this.helico.helicoCollisionsPhysic.enabled = false;
            this.helico.helicoControl.isListeningToInput = false;
            this.helico.helicoControl.resetInputIfNotListen = false;
            this.helico.helicoControl.moveInput.x = 0f;
            this.helico.helicoControl.moveInput.y = 1f;
            this.logicMap.actorMapLogic.cameraLogic.follow.hardLock = true;

            logicMap.gotoPart3();
        }
    }

    internal void startFromAfterGamePlay()
    {
        buildHelico();
        this.helico.enabled = true;
        // The camera follows the helicopter from here, with no vertical offset.
        logicMap.actorMapLogic.cameraLogic.follow.actorToFollow = helico;
        logicMap.actorMapLogic.cameraLogic.follow.enabled = true;
        logicMap.actorMapLogic.cameraLogic.follow.offsetY = 0;
        logicMap.actorMapLogic.cameraLogic.enabled = true;
    }
    public override void destroy()
    {
        base.destroy();
        // helico exists only after startFromAfterGamePlay, hence the null check.
        if (helico != null)
        {
            helico.destroy();
        }
    }
}
