/// <summary>
/// Album model holding a display name, a date string and an icon number.
/// </summary>
public class ModelSongAlbum : ModelBase 
{
	public string name;
	public string date;
	public int icon;
	public ModelSongAlbum(string pId, string pName, string pDate, int pIcon) : base(pId)
    {
		name = pName;
		date = pDate;
		icon = pIcon;
	}
}
