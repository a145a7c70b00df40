/*
 * Eases the slider back toward 0.5 each frame while it is not being pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class scroolBarControl : MonoBehaviour {

	public Slider motorSlider;
	public bool isChange;

	void LateUpdate ()
	{
		if(!isChange)
			normaleDondur();
	}

	public void change (bool isPress)
	{
		if(isPress)
			isChange=true;
		else
			isChange=false;
	}

	public const float CentreValue = 0.5f;
	public void normaleDondur ()
	{
		// For example, 0.7 drops by 0.05 per frame until it reaches the 0.4–0.6 band, then snaps
		// to 0.5.
		if(motorSlider.value>0.6f)
			motorSlider.value-=0.05f;
		else if(motorSlider.value<0.4f)
			motorSlider.value+=0.05f;
		else 
			motorSlider.value=CentreValue;
	}
}
