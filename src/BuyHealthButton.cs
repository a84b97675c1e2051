/*
 * A touch that begins on the button spawns HealthPrefab at MyPlayer's position and rotation and
 * shows BuyHealthOff; a touch that ends on it subtracts 100 from CashDisplay.gold and restores
 * BuyHealth.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class BuyHealthButton : MonoBehaviour
{
	private int touchCount;
	public Texture2D BuyHealth;
	public Texture2D BuyHealthOff;
	public GameObject HealthPrefab;
	public GameObject MyPlayer;
	void Update()
	{
		foreach(Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				if (guiTexture.HitTest(touch.position))
				{
					Object.Instantiate(HealthPrefab, MyPlayer.transform.position, MyPlayer.transform.rotation);
					touchCount ++;
					guiTexture.texture = BuyHealthOff;
				}
			}

			else if (touch.phase == TouchPhase.Ended)
			{
				// The charge uses a fresh hit test on release rather than the pressing finger's
				// id, so it is separate from the spawn on press.
				if (guiTexture.HitTest(touch.position))
				{
					CashDisplay.gold -= 100;
					guiTexture.texture = BuyHealth;
					touchCount ++;
				}
			}
		}
	}
}
