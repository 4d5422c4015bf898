/// <summary>
/// Reports for one Unity KeyCode whether it is held, went down this frame, or went up this frame.
/// </summary>
public class ControllerButton
{
    public UnityEngine.KeyCode key;

    public bool down()
    {
        return UnityEngine.Input.GetKey(this.key);
    }

    public bool pressed()
    {
        return UnityEngine.Input.GetKeyDown(this.key);
    }

    public bool released()
    {
        return UnityEngine.Input.GetKeyUp(this.key);
    }
}
