using UnityEngine;

public class Siren : MonoBehaviour {

	/// <summary>
	/// Needs at least three entries, since i is 0 or 1 and lights i and i+1 are used.
	/// </summary>
	public GameObject[] _light;
	int i;
	float _sofar = 1;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		_sofar -= Time.deltaTime;
		
		if(_sofar > 0)
		{
			_light[i].SetActive(true);
			_light[i+1].SetActive(true);
		}
		else
		{

			_light[i].SetActive(false);
			_light[i+1].SetActive(false);
			// The first pair stays lit 1 second; after each reset the next pair stays lit about 2
			// seconds.
			_sofar = 2;
			
			i = Random.Range(0,2);
		}

	}
}
