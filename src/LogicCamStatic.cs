/// <summary>
/// Holds the camera on fixed spots. A hidden fakeActor is placed at the nearest visible MetaCamSpot
/// that contains the hero, and the camera follows it at that spot's zoom. Each update, while
/// movement is allowed, picks a spot again if the camera isn't following the fake actor, there is
/// no spot, the spot is hidden, or the hero is out of view. With no suitable spot the camera goes
/// back to following the hero. addToActor builds the spot list from named child clips and disables
/// the component when none are found.
/// </summary>
public class LogicCamStatic : ActorComponent {

    public MetaCamSpot crntSpot;
    public Actor actorToFollow;
    public Actor fakeActor;
    ActorMapLogic actorGameLogic;

    public VectorFlash<MetaCamSpot> spots = new VectorFlash<MetaCamSpot>();
    /// <summary>
    /// Ease factors copied to the camera follow each time a spot is taken, so moves between spots
    /// glide.
    /// </summary>
    public Point easeBetweenChange = new Point(0.02f, 0.02f);
    public bool canZoom = true;

    public LogicCamStatic(ActorMapLogic pActorGameLogic) {
        fakeActor = new Actor();
        actorGameLogic = pActorGameLogic;
        actorToFollow = actorGameLogic.heroCursor;
    }

    public void addCamSpotFromMc(MovieClip mc) {
        addCamSpot(MetaCamSpot.createFromMc(mc));
    }

    override public void start() {
        base.start();
    }

    public void addCamSpot(MetaCamSpot mc) {
        spots.push(mc);
    }

    override public void update() {
        base.update();
        if (needToChangeSpot()) {
            changeToNearSpot();
        }
    }

    void setCamForCamSpot() {
        actorGameLogic.cameraLogic.follow.actorToFollow = this.fakeActor;

        actorGameLogic.cameraLogic.follow.easeX = easeBetweenChange.x;
        actorGameLogic.cameraLogic.follow.easeY = easeBetweenChange.y;

        actorGameLogic.cameraLogic.follow.offsetX = 0;
        actorGameLogic.cameraLogic.follow.offsetY = 0;
    }

    bool needToChangeSpot() {
        if (!actorGameLogic.controlFromMap.canMove()) return false;
        // After a fallback to the hero this holds, so the spot search is retried every frame until
        // the hero enters a spot.
        if (actorGameLogic.cameraLogic.follow.actorToFollow != this.fakeActor) return true;
        if (crntSpot == null) return true;
        if (!crntSpot.visual.visible) return true;

        if (!CameraFlash.mainCamera.isInFieldOfVIew(actorToFollow, -200, -100)) return true;
        return false;
    }

    /// <summary>
    /// A spot is taken only if it is the nearest visible one and also contains the hero. A nearer
    /// spot that doesn't contain the hero blocks a farther one that does.
    /// </summary>
    public void changeToNearSpot() {
        MetaCamSpot spotNear = findNearestSpot();
        if (spotNear == null || !spotNear.isActorInsideOfSpot(actorToFollow)) {
            actorGameLogic.cameraLogic.follow.actorToFollow = actorGameLogic.heroCursor;
            return;
        }

        fakeActor.px = spotNear.x;
        fakeActor.py = spotNear.y;
        if (canZoom) actorGameLogic.cameraLogic.zoomAt(spotNear.zoom);

        crntSpot = spotNear;
        setCamForCamSpot();
    }

    /// <summary>
    /// Does the same change, then snaps the follow and refreshes the camera instead of easing. It
    /// does nothing when disabled, e.g. after disableIfNoSpots.
    /// </summary>
    public void quickChangeToNearSpot() {
        if (!enabled) return;
        changeToNearSpot();
        actorGameLogic.cameraLogic.follow.quickGoto();
        CameraFlash.mainCamera.update();
        CameraFlash.mainCamera.refresh();
    }

    /// <summary>
    /// Scans for the visible spot with the smallest squared distance, truncated to int. -1 marks no
    /// candidate yet, and the first spot wins ties. Returns null when the list is empty or all
    /// spots are hidden.
    /// </summary>
    MetaCamSpot findNearestSpot() {
        int currentDist = -1;
        int minDist = -1;
        MetaCamSpot foundSpot = null;

        for (int i = 0; i < spots.length; i++) {
            MetaCamSpot spot = spots[i];
            if (!spot.visual.visible) continue;
            currentDist = (int)spot.distFromActorSquared(actorToFollow);
            if (minDist == -1 || currentDist < minDist) {
                minDist = currentDist;
                foundSpot = spot;

            }
        }


        return foundSpot;
    }

    /// <summary>
    /// Replaces any existing spots and collects only children whose class is one of the listed
    /// names.
    /// </summary>
    public void initFromMovieClip(MovieClip mc) {
        spots = new VectorFlash<MetaCamSpot>();
        VectorFlash<DisplayObject> childInAnim = new VectorFlash<DisplayObject>();
        childInAnim = FlashAnimationView.getChildOfClassesString(mc, new VectorFlash<string>(new string[] {"FX_CAM_SPOT_PROMO_EVENT_SANDBOX",
            "FX_CAM_SPOT_MAP_PROMO",
            "FX_CAM_SPOT_MAP_TUTORIAL",
            "FX_CAM_SPOT_MAP_CAVERN",
            "FX_CAM_SPOT_MAP_PARADISE_ENTRY",
            "FX_CAM_SPOT_MAP_PARADISE",
            "FX_CAM_SPOT_MAP_VOLCAN_ENTRY",
            "FX_CAM_SPOT_MAP_VOLCAN_PART1",
            "FX_CAM_SPOT_MAP_VOLCAN_PART2",
            "FX_CAM_SPOT_MAP_INDUSTRY_ENTRY",
            "FX_CAM_SPOT_MAP_INDUSTRY_PART1",
            "FX_CAM_SPOT_MAP_INDUSTRY_PART2",
            "FX_CAM_SPOT_MAP_INDUSTRY_PART4"
            }), childInAnim);
        for (int i = 0; i < childInAnim.length; i++) {
            MovieClip childMC = childInAnim[i] as MovieClip;
            addCamSpotFromMc(childMC);
        }
    }

    /// <summary>
    /// Attaches first, scans second, and disables only when the scan found nothing.
    /// </summary>
    public static LogicCamStatic addToActor(Actor actor, ActorMapLogic actorGameLogic, MovieClip animToScan) {
        LogicCamStatic logicCamStatic = new LogicCamStatic(actorGameLogic);
        actor.addComponent(logicCamStatic);
        logicCamStatic.initFromMovieClip(animToScan);
        logicCamStatic.disableIfNoSpots();
        return logicCamStatic;
    }

    void disableIfNoSpots() {
        if (spots.length > 0) return;
        enabled = false;
    }

}
