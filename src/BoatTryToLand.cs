/*
 * Shows a landing prompt when the piloted boat nears one of the landing spots, and lands the boat
 * when confirmed. Each update finds the first spot within 800 units and moves the prompt to 150
 * units below it. The update then marks the boat as inside the landing zone when it is within 200
 * units of the prompt. A confirm press while inside hands control back to the hero on that spot.
 * start must run before update, since it builds the prompt effect and both of its on/off logics.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class BoatTryToLand : ActorComponent
{
    /// <summary>
    /// If left null, no spot is ever found and the prompt stays hidden.
    /// </summary>
    public VectorFlash<MetaMapNode> allSpots;

    GameEffect fxTuto;
    LogicAlphaOnOff logicAlpha;
    LogicOnOffNextFrame logicInsideLandingZone;
    MetaMapNode nearbySpot;
    private Boat boat;
    private ActorMapLogic actorGameLogic;

    public BoatTryToLand(ActorMapLogic pActorGameLogic) {
        actorGameLogic = pActorGameLogic;
    }

    public override void start()
    {
        base.start();
        boat = actor as Boat;

        fxTuto = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_BOAT_LAND_TUTO_ANIM, (int)actor.px, (int)actor.py);
        refreshframeOfBtn(fxTuto);
        // This flag is the one canLand reads. It is the landing permission, not just a visual.
        logicInsideLandingZone = fxTuto.addComponent(new LogicOnOffNextFrame(fxTuto.renderComponent.animView.anim)) as LogicOnOffNextFrame;
        logicInsideLandingZone.isOn = false;
        fxTuto.renderComponent.animView.gotoAndStop(1);

        logicAlpha = fxTuto.addComponent(new LogicAlphaOnOff(fxTuto.renderComponent.animView.anim)) as LogicAlphaOnOff;
        logicAlpha.isOn = false;
        logicAlpha.easeSpeed = 0.05f;
    }

    private void refreshframeOfBtn(GameEffect fxTuto)
    {
        MovieClip mc = fxTuto.renderComponent.animView.anim;
        MovieClip dance = (mc.getChildByName("dancingBtn")) as MovieClip;
        MovieClip doubledance = (dance.getChildByName("DancingOkBtn")) as MovieClip;
        // Both button graphics are set to the frame for the current input platform, once at start.
        doubledance.gotoAndStop(InputManager.getFrameOfButtonPlatform());

        MovieClip okBtn = (mc.getChildByName("okBtn")) as MovieClip;
        okBtn.gotoAndStop(InputManager.getFrameOfButtonPlatform());

    }

    public override void update()
    {
        base.update();
        if (!boat.boatControl.enabled)
        {
            // The prompt fades out whenever the boat is not piloted, including after landing.
            hideTuto();
            return;
        }
        // checkNearSpot must run first. It refreshes nearbySpot and the landing-zone flag that
        // checkToLandBoat relies on in the same update.
        checkNearSpot();
        checkToLandBoat();
    }

    private void checkToLandBoat() {
        if (!canLand()) {
            return;
        }
        if (!boat.boatControl.enabled) {
            return;
        }
        if (!InputManager.inputOk())
        {
            return;
        }

        MetaMapNode nearSpot = getSpotToLandOn();
        boat.boatTryToEnter.animLandBoat(nearSpot);
        actorGameLogic.fxMap.logicMap.logicNavigateInMap.quickPlaceHeroOnNode(nearSpot);
        actorGameLogic.friendsManager.setAllFriendPosition(nearSpot);
    }

    public void checkNearSpot()
    {
        nearbySpot = isNearAnySpot();
        if (nearbySpot != null)
        {
            showTutoNearSpot(nearbySpot);
            if (isInsideLandingZone())
            {
                logicInsideLandingZone.isOn = true;
            }
            else
            {
                logicInsideLandingZone.isOn = false;
            }
        }
        else
        {
            hideTuto();
        }
    }

    private void hideTuto()
    {
        logicAlpha.isOn = false;
    }

    public void showTutoNearSpot(MetaMapNode node)
    {
        fxTuto.px = node.x;
        // The prompt sits 150 units below the spot, and the landing zone is measured from the
        // prompt, not from the spot.
        fxTuto.py = node.y + 150;
        logicAlpha.isOn = true;
    }

    public bool isInsideLandingZone()
    {
        int dX = (int)(actor.px - fxTuto.px);
        int dY = (int)(actor.py - fxTuto.py);
        // The distance is tested squared on truncated ints. For example, dx 120 and dy 150 gives
        // 36,900, which is less than 40,000, so the boat is inside.
        return (dX * dX + dY * dY < (200 * 200));
    }

    public MetaMapNode isNearAnySpot()
    {
        if (allSpots == null)
        {
            return null;
        }
        // Returns the first spot in list order within range, not the closest.
        for (int i = 0; i < allSpots.length; i++)
        {
            MetaMapNode node = allSpots[i];
            if (isNearSpot(node))
            {
                return node;
            }
        }

        return null;
    }
    private bool isNearSpot(MetaMapNode node)
    {
        int dX = (int)(actor.px - node.x);
        int dY = (int)(actor.py - node.y);
        // For example, dx 600 and dy 500 gives 610,000, which is less than 640,000, so the spot
        // counts as near.
        return (dX * dX + dY * dY < (800 * 800));
    }

    public bool canLand()
    {
        return logicInsideLandingZone.isOn;
    }

    public MetaMapNode getSpotToLandOn()
    {
        return nearbySpot;
    }

}
