/*
 * Switches control between the boat and the hero cursor on the map. It toggles which control
 * component is enabled and moves the camera follow, zoom, hero visibility and friends to match.
 * Entering hides the hero and then, after a timed callback, hands over to the boat. Landing places
 * the hero on a node and gives control back. The start step ensures a new boat is not steerable.
 */
using UnityEngine;
using Assets.src.com.galdetra.effect;

public class BoatTryToEnter : ActorComponent
{
    public Boat boat;

    private ActorMapLogic actorLogic;

    public BoatTryToEnter(ActorMapLogic pActorLogic)
    {
        actorLogic = pActorLogic;
    }

    public override void start()
    {
        base.start();
        boat = actor as Boat;
        // Boats begin without control, and BoatTryToLand and BoatRotation treat a disabled control
        // as "not piloted".
        boat.boatControl.enabled = false;
    }

    private void removeControlFromEveryone() {
        actorLogic.controlFromMap.enabled = false;
        boat.boatControl.enabled = false;
    }

    public void giveControlToBoat() {
        // Both controls are turned off first, so exactly one is enabled afterward.
        removeControlFromEveryone();
        boat.boatControl.enabled = true;

        actorLogic.heroCursor.renderComponent.animView.anim.visible = false;
        actorLogic.friendsManager.showAllFriends(false);

        actorLogic.cameraLogic.follow.actorToFollow = boat;
        // The camera follows the boat with a -100 y offset and zooms to 0.75. giveControlToSquare
        // restores zoom 1.
        actorLogic.cameraLogic.follow.offsetY = -100;
        actorLogic.cameraLogic.zoomAt(0.75f);

        actorLogic.friendsManager.giveControlToAllFriends(false);

    }

    public bool isControllingBoat() {
        return (boat.boatControl.enabled);
    }

    public void animEnterBoat(MetaMapNode node) {
        actorLogic.friendsManager.hideAllFriendUnderHero();
        hideHero();
        // The boat takes control only after the wait of 100 set here. Until then, neither the map
        // control nor the boat responds.
        CallbackTimerEffect.addWaitCallFctToActor(actor, giveControlToBoat, 100, true);
    }

    public void animLandBoat(MetaMapNode nearSpot) {
        actorLogic.fxMap.logicMap.logicNavigateInMap.setPosOfHeroOnNode(nearSpot);
        giveControlToSquare();
        // Zeroing vx stops the boat from drifting while no one controls it.
        boat.physicComponent.vx = 0;
    }

    private void hideHero() {
        actorLogic.controlFromMap.enabled = false;
        actorLogic.heroCursor.renderComponent.animView.anim.visible = false;
        actorLogic.heroCursor.heroRenderer.animShadowView.anim.visible = false;
    }
    private void showHero() {
        actorLogic.heroCursor.renderComponent.animView.anim.visible = true;
        actorLogic.heroCursor.heroRenderer.animShadowView.anim.visible = true;
    }

    public void giveControlToSquare() {
        removeControlFromEveryone();
        actorLogic.controlFromMap.enabled = true;
        actorLogic.cameraLogic.follow.actorToFollow = actorLogic.heroCursor;

        actorLogic.cameraLogic.zoomAt(1f);
        actorLogic.friendsManager.giveControlToAllFriends(true);

        showHero();
    }

}
