/*
 * Posts a SwitchMode notification through NotificationCenter's default center for each touch that
 * begins on the button, and shows SwitchTexture.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class LauncherModeButton : MonoBehaviour
{
	private int touchCount;
	public Texture2D SwitchTexture;
	public Texture2D SwitchNot;
	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				if (guiTexture.HitTest(touch.position))
				{
					touchCount ++;
					NotificationCenter.DefaultCenter().PostNotification(this, "SwitchMode");
					guiTexture.texture = SwitchTexture;
				}
			}
			else
			{
				guiTexture.texture = SwitchNot;
			}
		}
	}
}
