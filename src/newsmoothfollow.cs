using UnityEngine;
using System.Collections;

public class newsmoothfollow : MonoBehaviour
{
	//This is an main script which contains all the camera view positions
	//It also loads the selected truck model into the current scene.

	// distance in the x-z plane to the target
	float distance = 12.0f;
	
	// the height we want the camera to be above the target

	float height = 10.0f;

	public static int totalLoadCount;
	//Default camera view variable
	public Transform Player1;
	//Camera variable
	public Vector3 relCameraPos;
	float relCameraPosMag;
	//Deafult camera pos variable
	Vector3 newPos;
	//Camera view value equals to the camera view
	int camviewvalue;
	//Camera track
	Vector3 camview1;
	//Driver position
	Vector3 driverposition;
	//Driver rotation from movement
	Quaternion driverot;
	//Driver texture from pixel inset
	GUITexture drivertex;
	GameObject truck;
	//Selecting the truck
	string selectedtruck;
	//Taking the player position
	GameObject playerpos;
	public string[] loads;
	//Show buttons
	public static bool showbtns;
	GameObject driver1;
	GameObject intropos;
	GameObject Driver;
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float smooth1 = 6.0f;
	public static bool isnotReset = true;

	//Countdown
	public static float startTime;

	public static float restSeconds ;
	public static int roundedRestSeconds ;
	int displaySeconds ;
	int displayMinutes ;
	int countDownSeconds ;
	string text;
	GUIStyle myStyle = new GUIStyle();
	float waittime;
	
	Font myFont;
	
	public static float angle = 176f;
	//Awake Function.
	void Awake()
	{
		
		
		
		showbtns = false;
		intropos = GameObject.Find("Introcam");
		

		//call waiting process to reach the platform after couple of secs
		//And check if the show button is activated to take the control of the truck
		StartCoroutine(waitForPlatform(8f));
		//Reading the level number from the scene name
		// The scene name must be at least 5 characters, or Substring throws. For "LEVEL3" this
		// gives "3".
		string loadnumber = Application.loadedLevelName.Substring(5);
		JControlledCar.currentlevel = int.Parse(loadnumber);
		//Driver Visualisation
		drivertex = GameObject.Find("driver").guiTexture;
		drivertex.pixelInset = new Rect(0f,0f, Screen.width, Screen.height);
		drivertex.gameObject.SetActive(false);
		//Set the player position and orientation
		playerpos = GameObject.Find("Playerpos");
		selectedtruck = selectedBikeData.selectedbike;
		//Unless select else default truck will be selected
		if (selectedtruck == null)
		{
			// This is used when no truck was chosen. The name must match a prefab under Resources.
			selectedtruck = "Bus1";
		}
		//Store it in a temporary variable for a moment
		truck = Instantiate(Resources.Load(selectedtruck)) as GameObject;
		//Assign the truck in the player position and act accordingly
		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;
		// This looks up an object named "truck", not the instance just spawned, so the prefab must
		// contain a child with that name.
		Player1 = GameObject.Find("truck").transform;
		//Change the font
		myFont = Resources.Load("ALLSTAR4_2") as Font;
		
		
		driver1 = GameObject.Find("Driverposition1");
		angle = 180f;
		if (JControlledCar.currentlevel == 1)
		{
			
			StartCoroutine ( waitToRemoveHelp() );

		}
		Driver = GameObject.Find("Driverposition");

	}
	/// <summary>
	/// Both fades are queued at once. Each object fades in after a 1 second delay, and the fade out
	/// waits 5 seconds, so the help shows for about 4 seconds after fading in.
	/// </summary>
	IEnumerator waitToRemoveHelp()
	{
		//Wait for 2 secs, then fade the help box in and later fade it off
		yield return new WaitForSeconds(2.0f);
		iTween.FadeTo(JControlledCar.HelpPop.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1,"easetype","easeincubic"));
		//Fades off for 1 second
		iTween.FadeTo(JControlledCar.HelpPop.gameObject,iTween.Hash("alpha",0,"time", 1,"delay",5,"easetype","easeincubic"));
		//inbetween instructions will be enabled
		iTween.FadeTo(JControlledCar.instructions.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1,"easetype","easeincubic"));
		iTween.FadeTo(JControlledCar.instructions.gameObject,iTween.Hash("alpha",0,"time",1,"delay",5,"easetype","easeincubic"));

	}
	IEnumerator waitForPlatform(float sec)
	{
		camviewvalue = 1;
		yield return new WaitForSeconds(sec);
		
		if (!showbtns)
		{
			//Switch to the camera view behind the truck
			JControlledCar.camview = 4;
			SkipIt();
		}
	}
	
	/// <summary>
	/// Resetting startTime here makes the countdown measure from the moment control is handed over,
	/// not from scene load.
	/// </summary>
	public static void SkipIt()
	{
		JControlledCar.camview = 4;
		ResetTimer();
		showbtns = true;
		JControlledCar.isskip = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		//On Starting the game , the controls are kept disabled until the truck
		//has reached the platform, and shown once control is handed over
		multitouch.controls.SetActive(showbtns);
		//Setting up the camera views 
		camviewvalue = JControlledCar.camview;
		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;
		//If the level is completed, then park the truck in the specific position
		//And load the specific background
		//Move the camera to the pass on the track
		if (JControlledCar.levelcomplete)
		{
			// Once the level is complete, view 1 is forced and the target becomes "offflight",
			// overriding any view chosen this frame.
			transform.position = Vector3.Lerp(transform.position , driver1.transform.position,0.5f * Time.deltaTime);
			camviewvalue = 1;
			Player1 = GameObject.Find("offflight").transform;
		}
		//If camviewvalue equals to 5 then reset the camera and set it to the default position
		if (camviewvalue == 5)
		{
			// Leaving showbtns false makes the next Update hide the controls again.
			showbtns = false;
			transform.position = Vector3.Lerp(transform.position,Player1.transform.position,0.5f * Time.deltaTime);
			SmoothLookAt();
			transform.camera.farClipPlane = 500f;
			
		}
		//At this point it takes the passing camera loaded from the JCONTROL.cs
		//loads the pass on the track and sets the the farmost camera plane after it gets changed
		if (JControlledCar.passcamera)
		{
			transform.camera.farClipPlane = 250f;
			camviewvalue = 1;
		}
		if (camviewvalue == 1)
		{
			transform.camera.farClipPlane = 250f;
			// The x offset shrinks with frame time. At 60 fps it is about -4.2, at 30 fps about
			// -8.3.
			camview1 = new Vector3 ((-250) * Time.deltaTime, 8f, 10f);
			// With t = 0.5 * deltaTime, each frame moves only about 0.8% of the remaining gap at
			// 60 fps, so the offset eases in over several seconds.
			relCameraPos = Vector3.Lerp(relCameraPos, camview1,0.5f * Time.deltaTime);
			//This is the responsible function to load the pass on the track
			if (JControlledCar.passcamera)
			{
				transform.position = Vector3.Lerp(transform.position, newPos, smooth1/5 * Time.deltaTime);
			}
			
			SmoothLookAt();
			drivertex.gameObject.SetActive (false);
			camera.fieldOfView = 60f;
			transform.parent = null;
		}
		//Depending on the camera view, this is the function about the driver looking into the road.
		//Inside driver camera view, the camera is placed at the driver position and
		//parented to the driverpos game object, with the driver overlay shown
		else if (camviewvalue == 2)
		{
			transform.camera.farClipPlane = 250f;
			drivertex.gameObject.SetActive (true);
			camview1 = driverposition;
			transform.position = driverposition;
			transform.localEulerAngles = Vector3.zero;
			// Parenting keeps the camera fixed inside the cab as the driver object moves. The
			// other views unparent it again.
			transform.parent = Driver.transform;
			camera.fieldOfView = 70f;
			angle = 180f;
		}
		else if (camviewvalue == 4)
		{
			transform.camera.farClipPlane = 250f;
			angle = 180f;
			height = 10f;
			distance = 12f;
			Cam ();
			transform.parent = null;
		}
		//This display the whole truck from the back view
		//It cannot reveal the driver inside the truck at this view since the distance is too high
		else if (camviewvalue == 3)
		{
			transform.camera.farClipPlane = 250f;
			height = 5f;
			Cam ();
			drivertex.gameObject.SetActive (false);
			camera.fieldOfView = 60f;
			transform.parent = null;
		}
		//Finally compute candidate camera positions between the offset from the player and above the player
		Vector3 maxPos = Player1.position + relCameraPos;
		
		Vector3 targetPos = Player1.position + Vector3.up * relCameraPosMag;
		
		// ViewingPosCheck always returns true, so the loop stops at checkPoints[0] and newPos
		// always equals maxPos.
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = maxPos;
		checkPoints[1] = Vector3.Lerp (maxPos, targetPos, 0.25f);
		checkPoints[2] = Vector3.Lerp (maxPos, targetPos, 0.5f);
		checkPoints[3] = Vector3.Lerp (maxPos, targetPos, 0.75f);
		checkPoints[4] = targetPos;
		for (int i = 0; i < checkPoints.Length; i++)
		{
			if (ViewingPosCheck(checkPoints[i]))
				break;
		}
	}
	
	bool ViewingPosCheck (Vector3 checkPos)
	{
		newPos = checkPos;
		return true;
	}
	
	void SmoothLookAt ()
	{
		Vector3 relPlayerPosition = Player1.position - transform.position;
		
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition, Vector3.up); 
		transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation, smooth1 * Time.deltaTime);
		
	}
	//This shows the remaining countdown time, measured from the timer start
	void OnGUI()
	{
		
		myStyle.font = myFont;
		myStyle.normal.textColor = Color.white;
		myStyle.fontSize = 20;
		if (showbtns)
		{
			// The timer is only drawn and updated while controls are shown.
			float t = Time.time - startTime;
			restSeconds = countDownSeconds - t;
			if (restSeconds == 60)
			{
				print ("One Minute Left");
				
			}
			// Seconds are rounded up, and Abs makes negatives display as positive. 125.3 gives
			// 126, shown as 02:06. -5.5 gives -5, shown as 00:05.
			roundedRestSeconds = Mathf.CeilToInt(restSeconds);
			
			displaySeconds = Mathf.Abs(roundedRestSeconds % 60);
			displayMinutes = Mathf.Abs(roundedRestSeconds / 60);
			text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
			GUI.Label(new Rect(Screen.width/2, Screen.height/20, Screen.width/3, Screen.height/3), text,myStyle);
		}
	}
	
	
	public static void ResetTimer()
	{
		startTime = Time.time;
	}
	
	void Cam()
	{
		if (!Player1) return;
		
		// baseangle is the target's yaw minus angle. With angle 180, the offset below runs along
		// the target's own forward axis.
		float baseangle = Player1.eulerAngles.y - angle;
		
		float h = Player1.position.y + height;
		float rotationangle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// Yaw and height are damped separately. LerpAngle takes the short way across the 0/360
		// boundary.
		rotationangle = Mathf.LerpAngle(rotationangle, baseangle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, h, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0, rotationangle, 0);
		
		transform.position = Player1.position;
		
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Height is replaced by the damped value, so only the horizontal position snaps to the
		// target each frame.
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
		transform.LookAt(Player1);
	}
}
