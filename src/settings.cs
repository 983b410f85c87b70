/*
 * Slides the three settings buttons in from 15 local units to the left when the scene starts. Each
 * button has its own delay, so moregamesbtn, soundbtn and homebtn arrive in that order.
 */
using UnityEngine;

public class settings : MonoBehaviour
{
	public GameObject homebtn;
	public GameObject moregamesbtn;
	public GameObject soundbtn;


	// Use this for initialization
	void Start ()
	{
		anim();
	}


	void anim ()
	{
		iTween.MoveFrom (homebtn, iTween.Hash ("x", -15, "time", .5, "delay", 0.6, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		iTween.MoveFrom (moregamesbtn, iTween.Hash ("x", -15, "time", .5, "delay", 0.01, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));
		iTween.MoveFrom (soundbtn, iTween.Hash ("x", -15, "time", .5, "delay", 0.3, "easetype", iTween.EaseType.easeOutCubic, "islocal", true));



	}

}
