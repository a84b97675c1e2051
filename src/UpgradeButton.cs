/*
 * A touch that begins on the button opens a fixed URL through Application.OpenURL and shows
 * ButtonTexture.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class UpgradeButton : MonoBehaviour
{
private int touchCount;
public Texture2D ButtonTexture;
public Texture2D ButtonPressed;

    // Update is called once per frame
    void Update()
	{
		foreach (Touch touch in Input.touches)
		{

				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				{
					    touchCount ++;
					    Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game.full");
					    guiTexture.texture = ButtonTexture;

				}

				else

				{
					guiTexture.texture = ButtonPressed;
				}
		}
	}
}
