/*
 * Sets CarMain.AxisV to 1 and shows FireTexture in any frame where some touch lies over the
 * button, and shows FireNot otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class ShootButton : MonoBehaviour
{
	private int touchCount;
	public Texture2D FireTexture;
	public Texture2D FireNot;
	public Transform FrontLeftWheel;
	public Transform FrontRightWheel;
	public static int AxisV;
	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (guiTexture.HitTest(touch.position))
			{
				touchCount ++;
				CarMain.AxisV = 1;
				guiTexture.texture = FireTexture;
				// The break keeps later touches in the same frame from showing FireNot over the
				// pressed texture.
				break;
			}
			else
			{
				guiTexture.texture = FireNot;
			}
		}
	}
}
