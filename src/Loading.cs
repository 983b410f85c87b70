using UnityEngine;

public class Loading : MonoBehaviour {
	//The scene to load next, set before this scene is loaded
	public static string levelName;

	void Start () {
		Application.LoadLevel(levelName);
	}
}
