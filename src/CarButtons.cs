/*
 * Draws an immediate-mode button labelled with TurboName, and each click sets the motorTorque of
 * all four wheel colliders to 40.
 */
using UnityEngine;

[System.Serializable]
public class CarButtons : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public string TurboName = "Turbo";
	void OnGUI()
	{
		// The 50-pixel square has its top-left corner 375 pixels from the right edge and 150 above
		// the bottom.
		if (GUI.Button (new Rect (Screen.width - 375, Screen.height - 150, 50, 50), TurboName))
		{
			FrontLeftWheel.motorTorque = 40;
			FrontRightWheel.motorTorque = 40;
			BackLeftWheel.motorTorque = 40;
			BackRightWheel.motorTorque = 40;
		}
	}
}
