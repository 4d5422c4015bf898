/// <summary>
/// Hides the three plant clips passed to it, once, at construction. Its update adds nothing to the
/// base component's update.
/// </summary>
public class LogicMapVolcan_Entry_BoatLavaPlants : ActorComponent
{
    private LogicMapVolcan_Entry logicMapVolcan_Entry;

    private int plantOut;

    public LogicMapVolcan_Entry_BoatLavaPlants(LogicMapVolcan_Entry i_LogicMapVolcan_Entry, MovieClip i_Plant1, MovieClip i_Plant2, MovieClip i_Plant3)
    {
        logicMapVolcan_Entry = i_LogicMapVolcan_Entry;
        i_Plant1.visible = false;
        i_Plant2.visible = false;
        i_Plant3.visible = false;
        plantOut = 0;
    }

    public override void update()
    {
        base.update();
    }
}
