/*
 * Shows DriveTexture in any frame where some touch lies over the button and DriveNot otherwise;
 * with no touches the texture stays as it was.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class DriveButton : MonoBehaviour
{
	private int touchCount;
	public Texture2D DriveTexture;
	public Texture2D DriveNot;
	void Update()
	{
		foreach(Touch touch in Input.touches)
		{
			if (guiTexture.HitTest(touch.position))
			{
				touchCount ++;
				guiTexture.texture = DriveTexture;
				// The break keeps later touches from resetting the pressed look.
				break;
			}
			else
			{
				guiTexture.texture = DriveNot;
			}
		}
	}
}
