/// <summary>
/// Holds one text; the loader sets ID to the dictionary's count when read.
/// </summary>
public class TextItem {
	public int ID;
	public string mainText;

	public int GetID () {
		return ID;
	}
}
