/*
 * Posts an Aiming notification through NotificationCenter's default center for each touch that
 * begins on the button, and shows AimTexture.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class ScopeButton : MonoBehaviour
{
	private int touchCount;
	public Texture2D AimTexture;
	public Texture2D AimNot;
	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				if (guiTexture.HitTest(touch.position))
				{
					touchCount ++;
					NotificationCenter.DefaultCenter().PostNotification(this, "Aiming");
					guiTexture.texture = AimTexture;
				}
			}
			else
			{
				guiTexture.texture = AimNot;
			}
		}
	}
}
