/// <summary>
/// The font a SetFont label takes: Default, Title and Menu are Localization.fonts[0], [1] and [2].
/// </summary>
public enum eFont
{
	Default,
	Title,
	Menu
}
