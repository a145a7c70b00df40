using UnityEngine;
using System.Collections;

public class showStars : MonoBehaviour {

	public GameObject[] Stars;

	// The finish panel starts inactive, so this runs when the panel is switched on.
	void Start () {
		StartCoroutine(MyMethod());
	}
	
	/// <summary>
	/// Needs at least three Stars. They appear at 0.5, 1.1 and 1.8 seconds, and null entries are
	/// skipped.
	/// </summary>
	IEnumerator MyMethod()
	{
		yield return new WaitForSeconds(0.5f);
		if (Stars[0] != null) Stars[0].SetActive(true);
		yield return new WaitForSeconds(0.6f);
		if (Stars[1] != null) Stars[1].SetActive(true);
		yield return new WaitForSeconds(0.7f);
		if (Stars[2] != null) Stars[2].SetActive(true);
	}
	
}
