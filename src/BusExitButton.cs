/*
 * Sets the static BusExited flag to true when a touch begins on the button, and each other touch
 * checked before it sets the flag to false; BusExit reads and clears it.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class BusExitButton : MonoBehaviour
{
	public static bool BusExited;
	private int touchCount;
	public Texture2D BusExitTexture;
	void Update()
	{
		foreach(Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				guiTexture.texture = BusExitTexture;
				BusExited = true;
				touchCount ++;			
				// Breaking keeps later touches from clearing the flag.
				break;
			}

			else
			{
				BusExited = false;
			}
		}
	}
}
