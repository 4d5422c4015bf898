/*
 * Drives the main camera during the boss fight by steering an ease-in-out goto component attached
 * to the camera. Each setCamFor method retargets logicGoto.pos, and some change its speed, using
 * the boss position or the tower's next floor height. Once setCamForCannonEnd disables the goto,
 * update moves the camera by a fixed step every frame. destroy removes the goto from the camera,
 * and the null check lets destroy run more than once.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine;

public class CameraBossNewGame : ActorComponent
{
    public BossNewGame bossNewGame;
    LogicGotoEaseInOut logicGoto;
    bool lastShot;
    /// <summary>
    /// Puts the camera at (0, 0) and recomputes its bounds; the goto is capped at speed 20 and
    /// eases out within 100 units of its target.
    /// </summary>
    public CameraBossNewGame(BossNewGame pBossNewGame)
    {
        bossNewGame = pBossNewGame;
        logicGoto = new LogicGotoEaseInOut();
        logicGoto.speedMax = 20;
        logicGoto.distToEaseOut = 100;
        CameraFlash.mainCamera.addComponent(logicGoto);
        CameraFlash.mainCamera.px = 0;
        CameraFlash.mainCamera.py = 0;
        CameraFlash.mainCamera.updateBounds();

    }

    public override void update()
    {
        base.update();

        // Only after setCamForCannonEnd: px drops by 8 and py by 6 on every update, with no goto
        // pulling back.
        if (lastShot)
        {
            CameraFlash.mainCamera.px -= 8;
            CameraFlash.mainCamera.py -= 6;
        }
    }

    public override void destroy()
    {
        base.destroy();
        if (logicGoto==null)
        {
            return;
        }
        logicGoto.destroyAndRemoveFromActor();
        logicGoto = null;
    }

    public void refreshCamPosStart()
    {
        logicGoto.pos.x = CameraFlash.mainCamera.startingPos.x;
        logicGoto.pos.y = CameraFlash.mainCamera.startingPos.y;
        quickGoto();
    }

    public void refreshCamPosBasedOnTower()
    {
        logicGoto.pos.x = bossNewGame.px;
        // Targets 200 units past the next floor slot, moving at speed 0.25.
        logicGoto.pos.y = bossNewGame.bossTower.getYOfLastFloor() - 200;
        logicGoto.speed = 0.25f;
    }

    public void setCamForLastPunch()
    {
        logicGoto.pos.x = bossNewGame.px;
        logicGoto.pos.y = bossNewGame.py + 120;
    }


    public void setCamForTowerStart()
    {
        logicGoto.pos.x = bossNewGame.px;
        logicGoto.pos.y = bossNewGame.py;
        logicGoto.speed = 1e-09f;
    }

    public void setCamForTowerEndFloor()
    {
        logicGoto.pos.x = bossNewGame.px;
        // Targets 851 units past the next floor slot, keeping whatever speed was last set.
        logicGoto.pos.y = bossNewGame.bossTower.getYOfLastFloor() - 851;
    }

    public void setCamForCannonEnd()
    {
        lastShot = true;
        logicGoto.enabled = false;
    }

    public void quickGoto()
    {
        logicGoto.quickGoto();
    }

    public void setCamForTriangleDivided()
    {
        logicGoto.pos.x = CameraFlash.mainCamera.startingPos.x;
        logicGoto.pos.y = CameraFlash.mainCamera.startingPos.y;
        logicGoto.quickGoto();
    }

    /// <summary>
    /// Changes only the speed; the target stays the last one set.
    /// </summary>
    public void setCamForTowerAddFloorInstant()
    { 
        logicGoto.speed = 10;
    }
}
