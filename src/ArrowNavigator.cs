/*
 * Each frame, aims this object at an AI-tagged object, or scales it to zero when none exists.
 */
using UnityEngine;

public class ArrowNavigator : MonoBehaviour
{
	void Update ()
	{
		if(GameObject.FindGameObjectsWithTag("AI").Length!=0)
		{
			transform.LookAt(GameObject.FindWithTag("AI").transform);
			transform.localScale = new Vector3(0.4839446f,0.4839446f,0.3386588f);
		}
		else
			transform.localScale = Vector3.zero;
	}
}
