/*
 * Keeps a visual wheel mesh on its WheelCollider. Each frame it places the mesh on the ground or
 * at full suspension drop, then spins and steers it.
 */
using UnityEngine;

public class wheelalign : MonoBehaviour {

private float rotationvalue;
public WheelCollider corresponding;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		
		Vector3 wheelCenter = corresponding.transform.TransformPoint(corresponding.center);
		// A ray as long as the suspension plus the radius finds the ground, and on a hit the mesh
		// centre sits one radius above the contact point.
		if ( Physics.Raycast(wheelCenter, -corresponding.transform.up, out hit,corresponding.suspensionDistance + corresponding.radius ) )
		{
			transform.position = hit.point + (corresponding.transform.up * corresponding.radius);
		}
		else
		{
			transform.position = wheelCenter - (corresponding.transform.up * corresponding.suspensionDistance);
		}
		
		// rpm times 360 degrees over 60 seconds gives rpm times 6 degrees per second, so 100 rpm
		// adds 600 degrees each second.
		rotationvalue += corresponding.rpm*6 * Time.deltaTime;
		
		transform.rotation = corresponding.transform.rotation * Quaternion.Euler(rotationvalue , corresponding.steerAngle, 0);
	}
	void OnCollisionEnter(Collision col)

	{   
		if(col.gameObject) 
			
		{ 
			// Any collision reparents the mesh to the object it touched.
			transform.parent = col.transform;
			
		} 



	}
}
