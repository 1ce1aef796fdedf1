/// <summary>
/// Only named by UIItem's constructor; every caller passes null.
/// </summary>
public class UIBorder {
}
