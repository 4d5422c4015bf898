// The option panels by name, as the map's options screen opens them; each is the panel id of ViewOptionContent.
public class OptionPanelType
{
	public const int SETTING = ViewOptionContent.PANEL_SETTINGS;
	public const int CONTROLS = ViewOptionContent.PANEL_CONTROLS;
	public const int CASUALCONTENT = ViewOptionContent.PANEL_CASUALMODE;
	public const int CREDITS = ViewOptionContent.PANEL_CREDITS;
}
