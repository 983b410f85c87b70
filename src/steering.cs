/*
 * Draws a steering-wheel texture with immediate-mode GUI and turns it as the mouse is dragged
 * around its centre, putting the result in the static angle for other code to read.
 */
using UnityEngine;

public class steering : MonoBehaviour
{
	public Texture2D texture;

	public Vector2 
		size = new Vector2 (128, 128);

	private Vector2 pos = new Vector2 (0, 0);

	private Rect rect;
	private Vector2 pivot;
	private bool rotating;
	private float initialMouseAngle;
	public static float angle = 0;
	bool nowLerp;

	void Start ()
	{
		UpdateSettings ();
	}

	private void UpdateSettings ()
	{
		// The object's local x and y are used as GUI pixels, with a rect of the given size centred
		// on them and pivot at that centre.
		pos = new Vector2 (transform.localPosition.x, transform.localPosition.y);
		rect = new Rect (pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
		pivot = new Vector2 (rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	
	}



	private void OnGUI ()
	{
		if (Application.isEditor) {
			UpdateSettings ();
		}

		Vector2 mouse = Input.mousePosition;
		// Input.mousePosition counts y from the bottom of the screen and GUI counts it from the
		// top, so y is flipped before hit-testing.
		mouse.y = Screen.height - mouse.y;

		if (Input.GetMouseButtonDown (0) && rect.Contains (mouse)) {
			Vector2 distance = mouse - pivot;
			// Subtracting the current angle stops the wheel jumping to the pointer when grabbed,
			// so later drags add only the change in pointer angle.
			initialMouseAngle = Mathf.Atan2 (distance.y, distance.x) - angle * Mathf.Deg2Rad;
			
			rotating = true;
		} else if (Input.GetMouseButton (0) && rotating) {
			Vector2 distance = mouse - pivot;
			angle = (Mathf.Atan2 (distance.y, distance.x) - initialMouseAngle) * Mathf.Rad2Deg;
	
			print ("value of angle"+angle);

		} else if (Input.GetMouseButtonUp (0)) {
			// On release the angle is set to a small fixed value rather than zero.
			angle=0.1f;

			rotating = false;
			}
		// The GUI matrix is saved and restored so the rotation applies only to this texture.
		Matrix4x4 matrix = GUI.matrix;
		GUIUtility.RotateAroundPivot (angle, pivot);
		GUI.DrawTexture (rect, texture);
		GUI.matrix = matrix;
		}
	void Update(){
	}
}
