using UnityEngine;
using UnityEngine.UI;

public class helicopterMobileControl : MonoBehaviour {

	public float _v2; // helicopter x axis down and up
	public float _h1; // helicopter y axis (left and right)
	public float _v1; // helicopter x axis (left and right)
	public float speed;

	private bool isH2Press;
	private float isH2Value;
	public Slider _sliderSpeed;
	public Slider _sliderV2;
	public CNAbstractController MovementJoystick;



	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		_v1 = MovementJoystick.GetAxis("Vertical");
		_h1 = MovementJoystick.GetAxis("Horizontal");

		speed=_sliderSpeed.value;
		// Maps a 0..1 slider to -1..1, so centre 0.5 gives 0 and 0.75 gives 0.5.
		_v2 = (_sliderV2.value-0.5f)*2;
	}
}
