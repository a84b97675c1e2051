/*
 * Shows ReversingTexture in any frame where some touch lies over the button and ReversingNot
 * otherwise; with no touches the texture stays as it was.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class ReversingButton : MonoBehaviour
{
	private int touchCount;
	public Texture2D ReversingTexture;
	public Texture2D ReversingNot;
	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (guiTexture.HitTest(touch.position))
			{
				touchCount ++;
				guiTexture.texture = ReversingTexture;
				// The break keeps later touches from resetting the pressed look.
				break;
			}
			else
			{
				guiTexture.texture = ReversingNot;
			}
		}
	}
}
