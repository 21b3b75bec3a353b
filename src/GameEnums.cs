/// <summary>
/// Keys the game saves its progress under in PlayerPrefs.
/// </summary>
public class GameEnums {
	public const string NoAdsDone = "NoAdsDone";
	public const string TotalUnlockedLevs = "TotalUnlockedLevs";
}
