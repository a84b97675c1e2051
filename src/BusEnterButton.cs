/*
 * Sets the static BusEntered flag to true when a touch begins on the button, and each other touch
 * checked before it sets the flag to false.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class BusEnterButton : MonoBehaviour
{
	public static bool BusEntered;
	private int touchCount;
	public Texture2D BusEnterTexture;
	void Update()
	{
		foreach(Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				guiTexture.texture = BusEnterTexture;
				BusEntered = true;
				touchCount ++;			
				// Breaking keeps later touches in the same frame from clearing the flag.
				break;
			}
			else
			{
				BusEntered = false;
			}
		}
	}
}
