/// <summary>
/// Only named by GameDataHolder.currentLevelHelper.
/// </summary>
public class LevelHelper {
}
