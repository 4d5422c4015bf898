// One saved statistics counter: its key in the save and its value.
public class MetaStat
{
	public string key;
	public int value;

	public MetaStat(string pKey)
	{
		key = pKey;
	}
}
