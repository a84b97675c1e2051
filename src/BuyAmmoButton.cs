/*
 * A touch that begins on the button spawns AmmoPrefab at MyPlayer's position and rotation and
 * shows BuyAmmoOff; a touch that ends on it subtracts 100 from CashDisplay.gold and restores
 * BuyAmmo.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class BuyAmmoButton : MonoBehaviour
{
	private int touchCount;
	public Texture2D BuyAmmo;
	public Texture2D BuyAmmoOff;
	public GameObject AmmoPrefab;
	public GameObject MyPlayer;
	void Update()
	{
		foreach(Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				if (guiTexture.HitTest(touch.position))
				{
					Object.Instantiate(AmmoPrefab, MyPlayer.transform.position, MyPlayer.transform.rotation);
					touchCount ++;
					guiTexture.texture = BuyAmmoOff;
				}
			}

			else if (touch.phase == TouchPhase.Ended)
			{
				// The charge uses a fresh hit test on release rather than the pressing finger's
				// id, so it is separate from the spawn on press.
				if (guiTexture.HitTest(touch.position))
				{
					CashDisplay.gold -= 100;
					guiTexture.texture = BuyAmmo;
					touchCount ++;
				}
			}
		}
	}
}
