using UnityEngine;
using UnityEngine.UI;

public class gameSound : MonoBehaviour {

	public bool isSound;
	public Image soundButtonImage;
	public Sprite[] img;

	// Use this for initialization
	void Start () {
		isSound=PlayerPrefsX.GetBool("isSound", true);
	}
	
	// Update is called once per frame
	void Update () {
		// Read every frame so the icon follows changes made elsewhere.
		isSound=PlayerPrefsX.GetBool("isSound", true);
		if(isSound)
			soundButtonImage.sprite=img[0];
		else
			soundButtonImage.sprite=img[1];
	}

	public void SoundChange ()
	{
		// Flips the stored value; the next Update refreshes the icon.
		PlayerPrefsX.SetBool("isSound",!isSound);
	}
}
