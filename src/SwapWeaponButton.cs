/*
 * Sets the local yaw of both front wheel transforms to 40 degrees while a finger holds this button
 * and back to 0 when it lifts, keeping their x and z angles. The pressing finger's id is stored so
 * its release can be matched even after the finger leaves the button.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class SwapWeaponButton : MonoBehaviour
{
	private int touchCount;
	public Texture2D SwapTexture;
	public Texture2D SwapNot;
	public Transform FrontLeftWheel;
	public Transform FrontRightWheel;
	private int steerFinger = -1;
	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				Vector3 leftAngles = FrontLeftWheel.localEulerAngles;
				leftAngles.y = 40;
				FrontLeftWheel.localEulerAngles = leftAngles;
				Vector3 rightAngles = FrontRightWheel.localEulerAngles;
				rightAngles.y = 40;
				FrontRightWheel.localEulerAngles = rightAngles;
				touchCount ++;
				guiTexture.texture = SwapTexture;
				steerFinger = touch.fingerId;
			}
			else
			{
				guiTexture.texture = SwapNot;
			}

			// This is a separate if and not an else-if, so an ended touch is checked for release
			// after the texture step.
			if (touch.phase == TouchPhase.Ended)
			{
				if (guiTexture.HitTest(touch.position) || touch.fingerId == steerFinger)
				{
					// Resetting to -1 stops a later finger that reuses this id from releasing the
					// wheels.
					steerFinger = -1;
					Vector3 leftAngles = FrontLeftWheel.localEulerAngles;
					leftAngles.y = 0;
					FrontLeftWheel.localEulerAngles = leftAngles;
					Vector3 rightAngles = FrontRightWheel.localEulerAngles;
					rightAngles.y = 0;
					FrontRightWheel.localEulerAngles = rightAngles;
				}	
			}
		}
	}
}
