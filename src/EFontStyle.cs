/// <summary>
/// Selectable font styles, each member naming one font or font variant.
/// </summary>
public enum EFontStyle
{
	absender,
	segoeui,
	segouiDynaminc,
	absender01,
	fontName2,
	coolvetica,
	ExoLight,
	ExoBold
}
