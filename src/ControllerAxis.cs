/// <summary>
/// Reads the named Unity input axis raw, without the smoothing that GetAxis applies.
/// </summary>
public class ControllerAxis
{
    public string keyAxis;

    public ControllerAxis(string pKeyAxis)
    {
        this.keyAxis = pKeyAxis;
    }

    public float position()
    {
        return UnityEngine.Input.GetAxisRaw(this.keyAxis);
    }
}
