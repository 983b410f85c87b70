using UnityEngine;

public class levels : MonoBehaviour {
	//this script containts the functionality to handle the levels with truck. 
	int levelcompletecheck1;

	//Called while the game has started
	// Use this for initialization
	void Start () {
		//Read how many levels have been unlocked
		levelcompletecheck1 = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	// As the name suggests, request for the GUI frame to be displayed while running
	void OnGUI()
	{
		//Positions of the level select buttons, laid out as a grid
		//relative to the screen size
		Rect a = new Rect(Screen.width / 6, Screen.height / 8, Screen.width / 8, Screen.height / 8);
		// Three columns at 1/6, 1/3 and 1/2 of the width, each 1/8 of the screen wide and high. At
		// 1920x1080 the columns start at x 320, 640 and 960, and each button is 240x135.
		Rect b = new Rect(Screen.width / 3, Screen.height / 8, Screen.width / 8, Screen.height / 8);
		Rect b1 = new Rect(Screen.width / 2, Screen.height / 8, Screen.width / 8, Screen.height / 8);

		// Rows start at 1/8, 1/3.5, 1/2.25 and 1/1.6 of the height, which is y 135, about 309, 480
		// and 675 at 1080.
		Rect c2 = new Rect(Screen.width / 6, Screen.height / 3.5f, Screen.width / 8, Screen.height / 8);
		Rect d2 = new Rect(Screen.width / 3, Screen.height / 3.5f, Screen.width / 8, Screen.height / 8);
		Rect e2 = new Rect(Screen.width / 2, Screen.height / 3.5f, Screen.width / 8, Screen.height / 8);

		Rect f2 = new Rect(Screen.width / 6, Screen.height / 2.25f, Screen.width / 8, Screen.height / 8);
		Rect g2 = new Rect(Screen.width / 3, Screen.height / 2.25f, Screen.width / 8, Screen.height / 8);
		Rect h2 = new Rect(Screen.width / 2, Screen.height / 2.25f, Screen.width / 8, Screen.height / 8);

		Rect i2 = new Rect(Screen.width / 3, Screen.height / 1.6f , Screen.width / 8, Screen.height / 8);
		
		if (GUI.Button(a, "LEVEL 1"))
		{
			//On tap of 1st button, level 1 will be loaded
			Application.LoadLevel("LEVEL1");
			
			
		}
		// The level N button loads only when levelcompletecheck1 is at least N, because the ==
		// test is already covered by the > test. Level 1 is always open.
		if (GUI.Button(b, "LEVEL 2"))
		{
			//On tap of 2nd button, level loaded is checked to proceed to level 2
			//If level 1 is completed, level 2 will be loaded
			if ((levelcompletecheck1) > (1) || (levelcompletecheck1) == 2)
			{
				
				// Scene names must match "LEVEL" plus the number exactly, or LoadLevel fails.
				Application.LoadLevel("LEVEL2");
				
				
			}
			
		}
		if (GUI.Button(b1, "LEVEL 3"))
		{
			//If level 2 is completed, level 3 will be loaded
			//It will check the back track if previous level is played
			if ((levelcompletecheck1) > (2) || (levelcompletecheck1) == 3)
			{
				Application.LoadLevel("LEVEL3");
				
			}
		}
		if (GUI.Button(c2, "LEVEL 4"))
		{
			//If level 3 is completed, level 4 will be loaded
			//It will check the back track if previous level is played
			if ((levelcompletecheck1) > (3) || (levelcompletecheck1) == 4)
			{
				Application.LoadLevel("LEVEL4");
				
			}
		}
		if (GUI.Button(d2, "LEVEL 5"))
		{
			//If level 4 is completed, level 5 will be loaded
			//It will check the back track if previous level is played
			if ((levelcompletecheck1) > (4) || (levelcompletecheck1) == 5)
			{
				Application.LoadLevel("LEVEL5");
				
			}
		}
		if (GUI.Button(e2, "LEVEL 6"))
		{
			//If level 5 is completed, level 6 will be loaded
			//It will check the back track if previous level is played
			if ((levelcompletecheck1) > (5) || (levelcompletecheck1) == 6)
			{
				Application.LoadLevel("LEVEL6");
				
			}
		}
		if (GUI.Button(f2, "LEVEL 7"))
		{
			//If level 6 is completed, level 7 will be loaded
			//It will check the back track if previous level is played
			if ((levelcompletecheck1) > (6) || (levelcompletecheck1) == 7)
			{
				Application.LoadLevel("LEVEL7");
			}
			
		}
		if (GUI.Button(g2, "LEVEL 8"))
		{
			//If level 7 is completed, level 8 will be loaded
			//It will check the back track if previous level is played
			if ((levelcompletecheck1) > (7) || (levelcompletecheck1) == 8)
			{
				Application.LoadLevel("LEVEL8");
				
			}
			
		}
		if (GUI.Button(h2, "LEVEL 9"))
		{
			//If level 8 is completed, level 9 will be loaded
			//It will check the back track if previous level is played
			if ((levelcompletecheck1) > (8) || (levelcompletecheck1) == 9)
			{
				Application.LoadLevel("LEVEL9");
				
			}
		}
		
		if (GUI.Button(i2, "LEVEL 10"))
		{
			//If level 9 is completed, level 10 will be loaded
			//It will check the back track if previous level is played
			if ((levelcompletecheck1) > (9) || (levelcompletecheck1) == 10)
			{
				Application.LoadLevel("LEVEL10");
				
			}
		}
		
	}
	
}
