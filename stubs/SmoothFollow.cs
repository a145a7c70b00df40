// Stand-in for the SmoothFollow camera script of Unity's standard assets: the camera stays
// distance behind its target, along the target's heading, and height above it, looking at it.
using System;
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 25, height = 15;

	void LateUpdate()
	{
		var ahead = target.rotation * new Vector3(0, 0, 1);
		float flat = (float)Math.Sqrt(ahead.x * ahead.x + ahead.z * ahead.z);
		transform.position = target.position - new Vector3(ahead.x, 0, ahead.z) * (distance / flat) + new Vector3(0, height, 0);
		transform.LookAt(target);
	}
}
