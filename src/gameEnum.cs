public class gameEnum {
	//Keys of the values kept in PlayerPrefs
	public const string Score = "Score";
	public const string LevelsUnlocked = "LevelsUnlocked";
}
