using UnityEngine;

/// <summary>
/// Has no behaviour: Start and Update are both empty.
/// </summary>
public class mainmenu_link : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
