/*
 * Acts as a hold-to-brake touch button: a touch that begins on the texture sets CarMain.BrakeHand
 * and BusMain.BusBrakeHand to 1 and shows BrakeNot, and the end of that touch sets both back to 0
 * and shows BrakeTexture.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class BrakeButton : MonoBehaviour
{
	private int touchCount;
	public Texture2D BrakeTexture;
	public Texture2D BrakeNot;
	private int brakeFinger = -1;
	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				if (guiTexture.HitTest(touch.position))
				{
					CarMain.BrakeHand = 1;
					BusMain.BusBrakeHand = 1;
					touchCount ++;
					guiTexture.texture = BrakeNot;
					brakeFinger = touch.fingerId;
				}
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				// Matching the remembered finger id also releases the brake when that finger lifts
				// outside the button.
				if (guiTexture.HitTest(touch.position) || touch.fingerId == brakeFinger)
				{
					guiTexture.texture = BrakeTexture;
					CarMain.BrakeHand = 0;
					BusMain.BusBrakeHand = 0;
					touchCount ++;
				}
			}
		}
	}
}
