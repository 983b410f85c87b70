using UnityEngine;

public class multitouch : MonoBehaviour {
	// this script contains the buttons needed to accelerate and brake while playing.
	public GUITexture Gbrake;
	public GUITexture GDrivee;
	/// <summary>
	/// These are static so other scripts can read the input state without a reference to this
	/// component.
	/// </summary>
	public static bool accelG;
	public static bool deAccelG;
	public static bool gearG;
	private GameObject gearsetup;
	public bool DriveBackwards;
	public bool Drive;
	int BTouchCount;
	bool Released;
	public static GameObject controls;
	//Check for the buttons pressed or not
	void MovementControl(Vector2 position)
	{
		
		if(controls.activeInHierarchy)
		{
			if (GDrivee.GetScreenRect().Contains(position)&& controls.activeInHierarchy)
			{
				//If the gas button is tapped then the variable accelG will be true
				accelG = true;
				
			}
			if(Gbrake.GetScreenRect().Contains(position) && controls.activeInHierarchy)
			{
				//If the brake button is tapped then the variable deAccelG will be true
				deAccelG = true;
				
			}
			
		}
		
	}
	//Called while the scenario has started
	void Start () 
	{
		//initializing gears to false
		gearG = false;
		//Setting the global position of acceleration and Deacceleration button in screen plane
		
		GDrivee.pixelInset = new Rect( 0f, 0f , Screen.width / 9 , (Screen.height / 3.5f));
		Gbrake.pixelInset = new Rect( 0f, 0f , Screen.width / 12 , Screen.height / 6);
		//Find the ui gameobject for the controls
		controls = GameObject.Find("NewPlayareabtns");
		//Initially the gameobject should be false
		controls.SetActive(false);

	}
	//Called once per frame
	void Update () {
		
		// The flags are cleared every frame and set again only by input held this frame, so they
		// stay true only while a finger, the mouse or an arrow key is down.
		accelG = false;
		deAccelG = false;
		//Checking for the touch count by either finger tap or mouse button tap
		Input.multiTouchEnabled = true;
		// Each touch is tested separately, so gas and brake can be held at once with two fingers.
		for(int i = 0; i < Input.touchCount; i++) 
		{ 
			MovementControl(Input.touches[i].position); 
		}
		// Mouse button 0 goes through the same hit test, so the buttons also work in the editor.
		if(Input.GetMouseButton( 0 )) 
		{ 
			MovementControl(Input.mousePosition); 
		}
		// Arrow keys set the flags directly, whether or not the button panel is active.
		if(Input.GetKey(KeyCode.UpArrow))
		{
			accelG = true;
		}
		if(Input.GetKey(KeyCode.DownArrow))
		{
			deAccelG = true;
		}
	}
	
	void OnMouseDrag()
	{
		
	}
}
