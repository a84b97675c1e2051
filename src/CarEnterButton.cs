/*
 * Sets the static CarDriverEntered flag to true when a touch begins on the button, and each other
 * touch checked before it sets the flag to false.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class CarEnterButton : MonoBehaviour
{
	public static bool CarDriverEntered;
	private int touchCount;
	public Texture2D CarEnteredTexture;
	void Update()
	{
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				guiTexture.texture = CarEnteredTexture;
				CarDriverEntered = true;
				touchCount ++;
				// Breaking stops later touches in this frame from clearing the flag again.
				break;
					
			}
			else
			{
				CarDriverEntered = false;
			}
		}
	}
}
