public class selectedBikeData {
	//Name of the chosen truck prefab; null means the default one
	public static string selectedbike;
	//Set when the selection screen is opened from a completed level
	public static bool cameFromLevelCompeter;
}
