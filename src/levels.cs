using UnityEngine;

public class levels : MonoBehaviour {
	//this script containts the functionality to handle the levels with truck. 
	int levelsUnlocked;

	//Called while the game has started
	// Use this for initialization
	void Start () {
		//Read how many levels have been unlocked
		levelsUnlocked = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	// As the name suggests, request for the GUI frame to be displayed while running
	void OnGUI()
	{
		//Positions of the level select buttons, laid out as a grid
		//relative to the screen size
		Rect level1Rect = new Rect(Screen.width / 6, Screen.height / 8, Screen.width / 8, Screen.height / 8);
		// Three columns at 1/6, 1/3 and 1/2 of the width, each 1/8 of the screen wide and high. At
		// 1920x1080 the columns start at x 320, 640 and 960, and each button is 240x135.
		Rect level2Rect = new Rect(Screen.width / 3, Screen.height / 8, Screen.width / 8, Screen.height / 8);
		Rect level3Rect = new Rect(Screen.width / 2, Screen.height / 8, Screen.width / 8, Screen.height / 8);

		// Rows start at 1/8, 1/3.5, 1/2.25 and 1/1.6 of the height, which is y 135, about 309, 480
		// and 675 at 1080.
		Rect level4Rect = new Rect(Screen.width / 6, Screen.height / 3.5f, Screen.width / 8, Screen.height / 8);
		Rect level5Rect = new Rect(Screen.width / 3, Screen.height / 3.5f, Screen.width / 8, Screen.height / 8);
		Rect level6Rect = new Rect(Screen.width / 2, Screen.height / 3.5f, Screen.width / 8, Screen.height / 8);

		Rect level7Rect = new Rect(Screen.width / 6, Screen.height / 2.25f, Screen.width / 8, Screen.height / 8);
		Rect level8Rect = new Rect(Screen.width / 3, Screen.height / 2.25f, Screen.width / 8, Screen.height / 8);
		Rect level9Rect = new Rect(Screen.width / 2, Screen.height / 2.25f, Screen.width / 8, Screen.height / 8);

		Rect level10Rect = new Rect(Screen.width / 3, Screen.height / 1.6f , Screen.width / 8, Screen.height / 8);
		
		if (GUI.Button(level1Rect, "LEVEL 1"))
		{
			//On tap of 1st button, level 1 will be loaded
			Application.LoadLevel("LEVEL1");
			
			
		}
		// The level N button loads only when levelsUnlocked is at least N, because the ==
		// test is already covered by the > test. Level 1 is always open.
		if (GUI.Button(level2Rect, "LEVEL 2"))
		{
			//On tap of 2nd button, level loaded is checked to proceed to level 2
			//If level 1 is completed, level 2 will be loaded
			if (levelsUnlocked > 1 || levelsUnlocked == 2)
			{
				
				// Scene names must match "LEVEL" plus the number exactly, or LoadLevel fails.
				Application.LoadLevel("LEVEL2");
				
				
			}
			
		}
		if (GUI.Button(level3Rect, "LEVEL 3"))
		{
			//If level 2 is completed, level 3 will be loaded
			//It will check the back track if previous level is played
			if (levelsUnlocked > 2 || levelsUnlocked == 3)
			{
				Application.LoadLevel("LEVEL3");
				
			}
		}
		if (GUI.Button(level4Rect, "LEVEL 4"))
		{
			//If level 3 is completed, level 4 will be loaded
			//It will check the back track if previous level is played
			if (levelsUnlocked > 3 || levelsUnlocked == 4)
			{
				Application.LoadLevel("LEVEL4");
				
			}
		}
		if (GUI.Button(level5Rect, "LEVEL 5"))
		{
			//If level 4 is completed, level 5 will be loaded
			//It will check the back track if previous level is played
			if (levelsUnlocked > 4 || levelsUnlocked == 5)
			{
				Application.LoadLevel("LEVEL5");
				
			}
		}
		if (GUI.Button(level6Rect, "LEVEL 6"))
		{
			//If level 5 is completed, level 6 will be loaded
			//It will check the back track if previous level is played
			if (levelsUnlocked > 5 || levelsUnlocked == 6)
			{
				Application.LoadLevel("LEVEL6");
				
			}
		}
		if (GUI.Button(level7Rect, "LEVEL 7"))
		{
			//If level 6 is completed, level 7 will be loaded
			//It will check the back track if previous level is played
			if (levelsUnlocked > 6 || levelsUnlocked == 7)
			{
				Application.LoadLevel("LEVEL7");
			}
			
		}
		if (GUI.Button(level8Rect, "LEVEL 8"))
		{
			//If level 7 is completed, level 8 will be loaded
			//It will check the back track if previous level is played
			if (levelsUnlocked > 7 || levelsUnlocked == 8)
			{
				Application.LoadLevel("LEVEL8");
				
			}
			
		}
		if (GUI.Button(level9Rect, "LEVEL 9"))
		{
			//If level 8 is completed, level 9 will be loaded
			//It will check the back track if previous level is played
			if (levelsUnlocked > 8 || levelsUnlocked == 9)
			{
				Application.LoadLevel("LEVEL9");
				
			}
		}
		
		if (GUI.Button(level10Rect, "LEVEL 10"))
		{
			//If level 9 is completed, level 10 will be loaded
			//It will check the back track if previous level is played
			if (levelsUnlocked > 9 || levelsUnlocked == 10)
			{
				Application.LoadLevel("LEVEL10");
				
			}
		}
		
	}
	
}
