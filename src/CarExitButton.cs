/*
 * Sets the static CarDriverExited flag to true when a touch begins on the button, and each other
 * touch checked before it sets the flag to false; CarExit reads and clears it.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class CarExitButton : MonoBehaviour
{
	public static bool CarDriverExited;
	private int touchCount;
	public Texture2D CarExitTexture;
	void Update()
	{
		foreach(Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				guiTexture.texture = CarExitTexture;
				CarDriverExited = true;
				touchCount ++;			
				// Breaking keeps later touches from clearing the flag.
				break;
			}
			else
			{
				CarDriverExited = false;
			}
		}
	}
}
