
/// <summary>
/// Pairs the string id kept by ModelBase with a one-byte numerical id.
/// </summary>
public class ModelAchievement : ModelBase
{
	public byte numericalId;

	public ModelAchievement(string pId, byte pNumId) : base(pId)
	{
		this.numericalId = pNumId;
	}
}
