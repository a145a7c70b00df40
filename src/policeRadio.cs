using UnityEngine;

// Make sure that there is always an audio source component attached
[RequireComponent(typeof(AudioSource))]
public class policeRadio : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// Plays only while the stored setting is on; Pause keeps the position for resuming.
		if(PlayerPrefsX.GetBool("isSound", true))
		{
			if(!audio.isPlaying)
				audio.Play();
		}
		else
		{
			if(audio.isPlaying)
				audio.Pause();
		}
	}
}
