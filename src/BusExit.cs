/*
 * Moves the player out of the bus once BusExitButton.BusExited is raised. It turns off the vehicle
 * object, camera, exit button, beacon and driver, turns on the player and its FPS controls,
 * unparents the player and places it at VehicleExit.
 */
using UnityEngine;

[System.Serializable]
public class BusExit : MonoBehaviour
{
	public Transform MyPlayer;
	public GameObject MyVehicleCamera;
	public GameObject FpsControls;
	public GameObject CarMainObject;
	public GameObject ExitVehicleButton;
	public GameObject Driver;
	public Transform VehicleExit;
	public GameObject PlayerBeacon;
	public static bool BusExited;
	void Update()
	{
		if (BusExitButton.BusExited)
		{
			Debug.Log("Bus Exit Started", gameObject);
			CarMainObject.gameObject.SetActive(false);
			MyVehicleCamera.gameObject.SetActive(false);
			MyPlayer.gameObject.SetActive(true);
			FpsControls.gameObject.SetActive(true);
			ExitVehicleButton.gameObject.SetActive(false);	
			PlayerBeacon.gameObject.SetActive(false);
			Driver.gameObject.SetActive(false);			
			MyPlayer.transform.parent = null;
			MyPlayer.position = VehicleExit.position;
			// Only the yaw is kept, so the player stands upright even if the bus was tilted.
			Vector3 exitAngles = MyPlayer.transform.localEulerAngles;
			exitAngles.x = 0;
			exitAngles.z = 0;
			MyPlayer.transform.localEulerAngles = exitAngles;
			// The offset is added in world space, 1 unit up and 1 along world z from the exit
			// point.
			MyPlayer.transform.position += new Vector3(0, 1, 1);
			// Clearing the flag makes the sequence run once for each press.
			BusExitButton.BusExited = false;
			Debug.Log("Bus Exit Stopped", gameObject);
		}
	}
}
