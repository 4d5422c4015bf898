/*
 * Owns the elevator effect, created hidden in the background layer at (0,-320). It exposes the
 * elevator's left, center and right clips and the node clip inside each, and adds one bird
 * component per clip to the map actor. start points the birds' wobble at the boss's intro clips,
 * and afterIntro moves it back onto the elevator. Nodes are matched to birds by their visual so
 * that hits and bumps reach the right bird. The vertical position is moved for the rewind and the
 * outro, and reset afterward.
 */
using UnityEngine;


public class LogicMapCavern_Elevator_BirdElevator : ActorComponent
{

    LogicMapCavern_Elevator logicMap;

    GameEffect elevator;

    /// <summary>
    /// Each getter walks the effect's animation by child name on every access.
    /// </summary>
    public MovieClip mc_elevatorNode1 { get { return (MovieClip)leftMc.getChildByName("nodeMc"); } }
    public MovieClip mc_elevatorNode2 { get { return (MovieClip)centerMc.getChildByName("nodeMc"); } }
    public MovieClip mc_elevatorNode3 { get { return (MovieClip)rightMc.getChildByName("nodeMc"); } }
    public MovieClip leftMc { get { return (MovieClip)elevator.renderComponent.animView.anim.getChildByName("leftMc"); } }
    public MovieClip centerMc { get { return (MovieClip)elevator.renderComponent.animView.anim.getChildByName("centerMc"); } }
    public MovieClip rightMc { get { return (MovieClip)elevator.renderComponent.animView.anim.getChildByName("rightMc"); } }

    public MovieClip leftMcInIntro { get { return logicMap.elevatorBoss.leftMc; } }
    public MovieClip centerMcInIntro { get { return logicMap.elevatorBoss.centerMc; } }
    public MovieClip rightMcInIntro { get { return logicMap.elevatorBoss.rightMc; } }

    LogicMapCavern_Elevator_Bird birdLeft;
    LogicMapCavern_Elevator_Bird birdCenter;
    LogicMapCavern_Elevator_Bird birdRight;

    public LogicMapCavern_Elevator_BirdElevator (LogicMapCavern_Elevator logicMapCavern_Elevator)
    {
        logicMap = logicMapCavern_Elevator;
        elevator = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.FX_ELEVATOR_CAVERN, 0, -320);
        elevator.renderComponent.animView.anim.visible = false;
        // The birds are added to the map actor, not to the elevator effect.
        birdLeft = logicMap.actor.addComponent(new LogicMapCavern_Elevator_Bird(leftMc)) as LogicMapCavern_Elevator_Bird;
        birdCenter = logicMap.actor.addComponent(new LogicMapCavern_Elevator_Bird(centerMc)) as LogicMapCavern_Elevator_Bird;
        birdRight = logicMap.actor.addComponent(new LogicMapCavern_Elevator_Bird(rightMc)) as LogicMapCavern_Elevator_Bird;
        // Reverses only the center bird's rotateRotSpeed.
        birdCenter.rotateRotSpeed *= -1;
    }

    public override void start()
    {
        base.start();
        // This relies on elevatorBoss already existing, which holds because the map creates the
        // boss before this component.
        birdLeft.setEffectRotateOnVisual(logicMap.elevatorBoss.leftMc);
        birdRight.setEffectRotateOnVisual(logicMap.elevatorBoss.rightMc);
        birdCenter.setEffectRotateOnVisual(logicMap.elevatorBoss.centerMc);
    }

    public override void destroy()
    {
        base.destroy();
        elevator.destroy();
    }

    public void show(bool b)
    {
        elevator.renderComponent.animView.anim.visible = b;
    }

    public void rewindPosEffect(float rewindSpeed)
    {
        // Moves the elevator upward at rewindSpeed units per second.
        elevator.py -= rewindSpeed * Time.deltaTime;
    }

    public bool hasFinishOutro()
    {
        // Lifts the elevator 3 per call. Starting from -320, the 161st call takes it past -800 and
        // returns true.
        elevator.py -= 3f;
        if (elevator.py < -800)
        {
            return true;
        }
        return false; 
    }

    public void afterIntro()
    {
        birdLeft.setEffectRotateOnSelf();
        birdRight.setEffectRotateOnSelf();
        birdCenter.setEffectRotateOnSelf();
    }

    public void afterRewind()
    {
        // Restores the creation height.
        elevator.py = -320;
    }

    public void hit(MovieClip mc)
    {
        // Shakes the given clip for 30, using the elevator effect as the owning actor.
        EffectShakeRotateUI.addToActor(elevator, mc, 1 * 30);
    }

    public void hitBasedOnNode(MetaMapNode m)
    {
        getLogicBasedOnNode(m).animHit();
    }

    public void bumpBasedOnNode(MetaMapNode m)
    {
        getLogicBasedOnNode(m).animBump();
    }

    public LogicMapCavern_Elevator_Bird getLogicBasedOnNode(MetaMapNode m)
    {
        // The node's visual is compared with each node clip; any other node returns null.
        if (m.visual == mc_elevatorNode1) return birdLeft;
        if (m.visual == mc_elevatorNode2) return birdCenter;
        if (m.visual == mc_elevatorNode3) return birdRight;
        return null;
    }
}
