// Stand-in for the CN Controls touch joystick: GetAxis gives the stick that start/'s "stick"
// command holds.
using UnityEngine;

public class CNAbstractController : MonoBehaviour
{
	public static float horizontal, vertical;

	public float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
}
