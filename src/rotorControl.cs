/*
 * Spins the two rotor objects every frame, at a rate scaled by speed.
 */
using UnityEngine;

public class rotorControl : MonoBehaviour {

	public GameObject onPervane;
	public GameObject arkaPervane;
	public float speed;
	public bool isSpeedControl;

	void Update () {
		if(!isSpeedControl)
			speed=GetComponent<PlayerControls>().speedx;
		if(onPervane)
			onPervane.transform.Rotate(new Vector3(0,30,0)*(speed+0.5f));
		if(arkaPervane)
			arkaPervane.transform.Rotate(new Vector3(0,0,65)*(speed+0.5f));
	}
}
