using UnityEngine;

public class playSound : MonoBehaviour {

	public GameObject soundPlay;

	// Use this for initialization
	void Start () {
	
		// Music stays paused unless isSound was saved as true. soundPlay needs an AudioSource.
		if (PlayerPrefsX.GetBool("isSound", false) == true)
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
