/// <summary>
/// An ActorComponent subclass that declares no members of its own.
/// </summary>
public class LogicMapIndustry_Part3_Helipad_DEPRECATED : ActorComponent
{
}
