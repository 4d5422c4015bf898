/*
 * Watches the helicopter's distance to the second helipad's landing point. Once it comes within
 * 150 units while its control still listens to input, the trigger takes control away and starts a
 * timed landing on the top trail's first node, followed by the crane component's helico rescue
 * scene.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapIndustry_Part3_FriendRescueTrigger : ActorComponent {
    private LogicMapIndustry_Part3 logicMapIndustry_Part3;
    public Point landingPos;
    private Point gotoPos;
    private MetaMapNode landingNode;
    private Helico helico;
    private float landingDelay;
    private Vector2 vTemp = new Vector2();

    /// <summary>
    /// The landing point is copied once here, so later moves of the clip do not shift the trigger;
    /// the constructor also attaches this component to the map actor.
    /// </summary>
    public LogicMapIndustry_Part3_FriendRescueTrigger(LogicMapIndustry_Part3 i_LogicMapIndustry_Part3, MovieClip i_LandingPos, MetaMapNode i_LandingNode) {
        this.logicMapIndustry_Part3 = i_LogicMapIndustry_Part3;
        this.logicMapIndustry_Part3.actor.addComponent(this);
        this.helico = logicMapIndustry_Part3.helico;
        this.landingPos = new Point(i_LandingPos.x, i_LandingPos.y);
        this.landingNode = i_LandingNode;
    }

    public void CheckAfterTransition() {

    }

    private void StartLand() {
        this.logicMapIndustry_Part3.helico.helicoTryToEnter.animLandHelico(logicMapIndustry_Part3.nodeTop.getFirst());
        CallbackWaitEffect.addWaitCallFctToActor(actor, logicMapIndustry_Part3.logicHelicoPushCrane.ShowHelicoRescue, 160);
    }

    private void waitToStartLand() {
        // This acts only once: it does nothing while input is not listened to, then stops input
        // listening and disables this component, which ends the update calls.
        if (!helico.helicoControl.isListeningToInput) {
            return;
        }
        logicMapIndustry_Part3.logicNavigateInMap.enabled = false;
        helico.helicoControl.enabled = false;
        helico.helicoControl.isListeningToInput = false;
        helico.helicoControl.resetInputIfNotListen = true;
        this.enabled = false;
        // StartLand runs after a wait of 30 and queues ShowHelicoRescue a further 160 after the
        // landing begins.
        CallbackWaitEffect.addWaitCallFctToActor(actor, StartLand, 30);
    }

    private void Land() {
        helico.helicoControl.enabled = false;
        helico.renderComponent.animView.anim.visible = false;
    }

    private void ActivatePlayer() {
        logicMapIndustry_Part3.actorMapLogic.heroCursor.heroRenderer.Show(true);
        logicMapIndustry_Part3.logicNavigateInMap.quickPlaceHeroOnNode(landingNode);
        logicMapIndustry_Part3.actorMapLogic.cameraLogic.zoomAt(1);
        logicMapIndustry_Part3.actorMapLogic.cameraLogic.zoomEase.ease = .005f;

    }

    public override void update() {
        base.update();
        // Example: a helico 90 to the right of and 120 above the pad gives a magnitude of 150,
        // which is not below 150, so nothing triggers yet.
        vTemp.x = helico.px - landingPos.x;
        vTemp.y = helico.py - landingPos.y;
        if (vTemp.magnitude < 150) {
            waitToStartLand();
        }
    }
}
