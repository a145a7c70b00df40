using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds an Image set in the Inspector; Start and Update do nothing.
/// </summary>
public class LevelListControl : MonoBehaviour {

	public Image img;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
