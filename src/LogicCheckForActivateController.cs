/*
 * Each frame, until some player is using a controller, assigns the first controller that presses
 * Start or A to the next player.
 */
using Rewired;

public class LogicCheckForActivateController : ActorComponent
{
    public LogicCheckForActivateController()
    {
    }

    public override void update()
    {
        base.update();
        if (PlayerManager.instance.IsAnyPlayerUsingController())
        {
            return;
        }
        int _controllerId = InputManager.newPlayerWantsToJoinWithStartOrAButton();
        if (_controllerId != -1)
            PlayerManager.instance.assignControllerToNextPlayer(_controllerId);
    }
}
