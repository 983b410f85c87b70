using UnityEngine;

public class JControlledCar : MonoBehaviour {
	//The truck's controller, on the truck prefab. The other scripts read the truck's state
	//from these statics.
	public static int currentlevel;
	public static int camview;
	public static bool isskip;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	public static bool levelcomplete;
	public static bool passcamera;
	public static GUITexture HelpPop;
	public static GUITexture instructions;

	void Awake () {
		//A level starts not complete, with its help overlays
		levelcomplete = false;
		HelpPop = GameObject.Find("HelpPop").guiTexture;
		instructions = GameObject.Find("instructions").guiTexture;
	}
}
