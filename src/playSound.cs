using UnityEngine;

public class playSound : MonoBehaviour {

	public GameObject soundPlay;

	// Use this for initialization
	void Start () {
	
		// Music plays unless isSound was saved as false. soundPlay needs an AudioSource.
		if (PlayerPrefsX.GetBool("isSound", true) == true)
		{
			soundPlay.audio.Play();
		}
		else
		{
			soundPlay.audio.Pause();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
