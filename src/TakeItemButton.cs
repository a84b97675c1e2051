/*
 * Posts Pickupz through NotificationCenter's default center when a touch begins on the button, and
 * shows PickupTexture.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class TakeItemButton : MonoBehaviour
{
	private int touchCount;
	public Texture2D PickupTexture;
	public Texture2D PickupNot;
	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				if (guiTexture.HitTest(touch.position))
				{
					touchCount ++;
					NotificationCenter.DefaultCenter().PostNotification(this, "Pickupz");
					guiTexture.texture = PickupTexture;
				}
			}
			else
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "Pickupzn");
				guiTexture.texture = PickupNot;
			}
		}
	}
}
