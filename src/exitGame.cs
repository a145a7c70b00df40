using UnityEngine;

public class exitGame : MonoBehaviour {

	public GameObject[] exitGameObj;
	public GameObject exitObj;
	public PlayerControls _controls;
	// Use this for initialization
	void Start () {
		if(exitObj.activeSelf)
			exitObj.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// True hides the listed objects, freezes movement and shows the prompt; false reverses it.
	/// </summary>
	public void exitButton (bool isExit)
	{
		for(int a=0; a<exitGameObj.Length; a++)
			exitGameObj[a].SetActive(!isExit);
		_controls.isMove=(!isExit);
		
		exitObj.SetActive(isExit);
	}
}
