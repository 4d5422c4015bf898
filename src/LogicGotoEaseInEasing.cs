/*
 * Moves its actor from where it stands at start() to gotoPos with a cubic ease-in over a set
 * number of milliseconds. The target coordinates are copied, so later changes to the passed point
 * have no effect, but the public gotoPos is read again on every update. When the timer completes,
 * the actor snaps exactly to the target, callbackOnReach fires once, and by default the component
 * removes itself from the actor.
 */
using UnityEngine;

class LogicGotoEaseInEasing : ActorComponent {

    SimpleTimerTimeBased simpleTimer;
    public Callback callbackOnReach;

    public Point gotoPos;
    Point startPos;

    public bool autoDestroyOnEnd = true;

    public LogicGotoEaseInEasing(Point pGotoPos, int waintInMs) {
        startPos = new Point();
        gotoPos = new Point();
        gotoPos.x = pGotoPos.x;
        gotoPos.y = pGotoPos.y;
        simpleTimer = new SimpleTimerTimeBased();
        simpleTimer.waitMaxInMs = waintInMs;
        simpleTimer.reset();
    }

    /// <summary>
    /// The start position is read here rather than in the constructor, so it is wherever the actor
    /// is when the component starts.
    /// </summary>
    public override void start() {
        base.start();
        startPos.x = actor.px;
        startPos.y = actor.py;
    }

    public override void update() {
        base.update();

        simpleTimer.update();

        // The exact assignment on completion keeps rounding in the easing from leaving the actor
        // just short of the target.
        if (simpleTimer.isCompleted()) {
            actor.px = gotoPos.x;
            actor.py = gotoPos.y;
            triggerCallbackOnce();
            if (autoDestroyOnEnd) {
                this.destroyAndRemoveFromActor();
            }
        } else {
            updateX();
            updateY();

        }
    }

    private void triggerCallbackOnce() {
        if (callbackOnReach == null) return;
        callbackOnReach.call();
        callbackOnReach = null;
    }

    private void updateX() {
        float pPrct = simpleTimer.getPrctCompleted();
        float pDebut = startPos.x;
        float pChange = gotoPos.x - startPos.x;
        // The duration argument is 1 because progress runs from 0 to 1. With a cubic ease-in, 50%
        // progress covers one eighth of the distance.
        float res = Easing.easeInCubic(pPrct, pDebut, pChange, 1);
        actor.px = res;
    }

    private void updateY() {
        float pPrct = simpleTimer.getPrctCompleted();
        float pDebut = startPos.y;
        float pChange = gotoPos.y - startPos.y;
        float res = Easing.easeInCubic(pPrct, pDebut, pChange, 1);
        actor.py = res;
    }

    public float getPrctCompleted() {
        return this.simpleTimer.getPrctCompleted();
    }

    public static LogicGotoEaseInEasing addToActor(Actor actor, Point gotoPos, int waintInMs) {
        LogicGotoEaseInEasing r = new LogicGotoEaseInEasing(gotoPos, waintInMs);
        actor.addComponent(r);
        return r;
    }
}
