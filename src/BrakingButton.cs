/*
 * Shows BrakingTexture in any frame where some touch lies over the button and BrakingNot
 * otherwise; with no touches the texture stays as it was.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class BrakingButton : MonoBehaviour
{
	private int touchCount;
	public Texture2D BrakingTexture;
	public Texture2D BrakingNot;
	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (guiTexture.HitTest(touch.position))
			{
				touchCount ++;
				guiTexture.texture = BrakingTexture;
				// The break keeps later touches from resetting the pressed look.
				break;
			}
			else
			{
				guiTexture.texture = BrakingNot;
			}
		}
	}
}
