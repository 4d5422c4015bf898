/// <summary>
/// Reports button, axis and POV counts through plain settable properties. button, axis and pov
/// return null for every index. The three small classes below hold a held flag, an axis position
/// and a POV X/Y pair.
/// </summary>
public class AIRControlController
{
    public int buttonsTotal
    {
        get;
        set;
    }

    public int axesTotal
    {
        get;
        set;
    }

    public int povsTotal
    {
        get;
        set;
    }

    public AIRControlControllerBtn button(int i)
    {
        return null;
    }

    public AIRControlControllerAxis axis(int i)
    {
        return null;
    }

    public AIRControlControllerPOV pov(int i)
    {
        return null;
    }
}

public class AIRControlControllerBtn
{
    public bool down;
}

public class AIRControlControllerAxis
{
    public float position;
}

public class AIRControlControllerPOV
{
    public float X;

    public float Y;
}
