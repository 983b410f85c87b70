/*
 * Steers an object along four scene waypoints named w1 to w4 and sets static flags that other code
 * reads. Each frame the object takes the rotation of its current target, moves on to the next
 * target when within waypointRadius, and stays on the last index after that. Position changes only
 * through the wait coroutine, which Update starts every frame while JControlledCar.levelcomplete
 * is set, and which takes one MoveTowards step ten seconds later.
 */
using UnityEngine;
using System.Collections;

public class waypoints : MonoBehaviour {

	public Transform[] waypoints1;
	private bool loop;

	private float speed;
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private int targetwaypoint;
	private Transform _transform;
	public float waypointRadius = 1f;
	public static bool islanded;

	public static bool camerachange;
	public static bool cam8;
	public static bool tyrestraight;
	
	void Start () {
		// This writes into the first four slots, so the array set in the Inspector needs at least
		// four elements.
		waypoints1 [0] = GameObject.Find ("w1").transform;
		waypoints1 [1] = GameObject.Find ("w2").transform;
		waypoints1 [2] = GameObject.Find ("w3").transform;
		waypoints1 [3] = GameObject.Find ("w4").transform;
		_transform = transform;
		targetwaypoint = 0 ;
		// Static flags are reset here because statics keep their values across scene loads.
		islanded = false;
		camerachange = false;
		cam8 = false;
		tyrestraight = false;

	
	}
	
	// Update is called once per frame
	void Update () {
		speed = 40f;
		_transform.rotation = waypoints1 [targetwaypoint].rotation;

		if (Vector3.Distance (_transform.position, waypoints1 [targetwaypoint].position) <= waypointRadius) {
			targetwaypoint++;
			
			if (targetwaypoint>= waypoints1.Length)
			{
				// Index 3 is the last of the four waypoints, so once it is reached the object
				// keeps aiming at it.
				targetwaypoint= 3;
			}

		}

		if (targetwaypoint == 1) {
			cam8 = true;
				}
		if (targetwaypoint == 2) {

				}


		if (targetwaypoint == 3) {
		        
				}


		if (JControlledCar.levelcomplete) {
						StartCoroutine (wait ());
				}
		

				// This is an exact equality check, so islanded is true only once MoveTowards has
				// landed exactly on the fourth waypoint.
				if (_transform.position == waypoints1 [3].position) {
			camerachange = false;
			islanded = true;
						print ("speed decrease");
			
				} else
						islanded = false;
	}

	
		IEnumerator wait()
	{
		yield return new WaitForSeconds(10f);
		// With speed 40, one step covers at most 40 times that frame's deltaTime, about 0.67 units
		// at 60 frames per second.
		_transform.position = Vector3.MoveTowards (_transform.position, waypoints1 [targetwaypoint].position, Time.deltaTime * speed);
	}
	
}
