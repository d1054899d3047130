/// <summary>
/// NONE is 0 and the default, and the three panels take 1 to 3.
/// </summary>
public enum PanelType{
	NONE=0,
	PANEL_ACHIEVEMENT=1,
	PANEL_MISSION=2,
	PANEL_SAVE=3,
}
