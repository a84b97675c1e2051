/*
 * A touch that begins on the button loads the scene named by SceneOne through
 * Application.LoadLevel and shows AimTexture.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class StartGameButton : MonoBehaviour
{
	private int touchCount;
	public Texture2D AimTexture;
	public Texture2D AimNot;
	public string SceneOne;
	public string SceneOneName = "Level One";
	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				touchCount ++;
				Application.LoadLevel(SceneOne);
				guiTexture.texture = AimTexture;
			}
			else
			{
				guiTexture.texture = AimNot;
			}
		}
	}
}
