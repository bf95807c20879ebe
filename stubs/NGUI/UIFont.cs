// Stand-in for NGUI 2.x UIFont: a blank placeholder font known by its name.
public class UIFont
{
	public string name;
}
