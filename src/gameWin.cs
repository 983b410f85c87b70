/*
 * Runs once when the level-complete screen starts. It grades the run by elapsed seconds, adds the
 * grade's points to the saved total, raises the saved unlocked-level count, shows the stars and
 * slides the buttons in. showRating must run before the score is saved and the stars are chosen,
 * because it sets levelscore and the star flags that those steps read. The replay and next-level
 * handlers both put a scene name in Loading.levelName and then open the Loading scene.
 */
using UnityEngine;


public class gameWin : MonoBehaviour {

	public GameObject homebtn;
	public GameObject moregamesbtn;

	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public static	int nextlevel;
	public TextMesh scoretxt;
	public TextMesh totalscoretxt;

	private bool draw2Stars;
	private bool draw3Stars;
	private bool draw1Stars;

	
	private float _totalSecs;
	private int Score;
	private int levelscore;
	public static bool levelcomplete;
	public static int unlocklevel;
	public static int maxunlocked;
		// Use this for initialization
	void Start ()
	{
		levelcomplete = true;
		if(JControlledCar.currentlevel ==2)
		{
		
		}

		if(JControlledCar.currentlevel ==5)
		{


		}



		// nextlevel holds the finished level and unlocklevel the one after it, so finishing level
		// 4 gives unlocklevel 5.
		nextlevel = JControlledCar.currentlevel;
		unlocklevel = nextlevel;
		unlocklevel++;


		showRating ();
		
		PlayerPrefs.SetInt(gameEnum.Score,PlayerPrefs.GetInt(gameEnum.Score)+levelscore);
		
		scoretxt.text = levelscore.ToString();
		totalscoretxt.text = PlayerPrefs.GetInt(gameEnum.Score).ToString();
		
		
		// The saved count is only raised, so replaying an earlier level never lowers it.
		if(unlocklevel >  PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,unlocklevel);
		}
		
		if(draw1Stars)
		{
			star1.SetActive(true);
			star2.SetActive(false);
			star3.SetActive(false);
		}
		else if(draw2Stars)
		{
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(false);
		}
		
		else if(draw3Stars)
		{
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
		}
		
		
		anim();
	
	}

	void showRating()
	{
		// Abs makes the grade independent of the sign of restSeconds. For example, 150 seconds
		// gives two stars and 200 points, and exactly 100 seconds still gives three stars and 500
		// points.
		_totalSecs = Mathf.Abs(newsmoothfollow.restSeconds) ;
		

		if(_totalSecs > 100 && _totalSecs <= 180)
		{
			draw2Stars = true;
			levelscore = 200;
		}
		else if(_totalSecs > 180 ){
			draw1Stars = true;
			levelscore = 100;
		}

		
		else if(_totalSecs <= 100 ){
			draw3Stars= true;
			levelscore = 500;
		}

	}
	void anim ()
	{
		iTween.MoveFrom (homebtn, iTween.Hash ("x", -15, "time", .5, "delay", 0.6, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		iTween.MoveFrom (moregamesbtn, iTween.Hash ("x", -15, "time", .5, "delay", 0.01, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		
		
		
	}
	
	public void replayFun()
	{
		newsmoothfollow.showbtns=false;
	
		Loading.levelName ="LEVEL"+JControlledCar.currentlevel;
		Application.LoadLevel("Loading");
	}

	public void nextLevelFun()
	{
		// The static counter advances before the truck selection scene loads.
		nextlevel ++;
		newsmoothfollow.showbtns=false;
		selectedBikeData.cameFromLevelCompeter=true;
		Loading.levelName="Truckselection";
		Application.LoadLevel("Loading");
	}

}
