using UnityEngine;

// The bus's driving input, set by the touch controls: the hand brake (1 on, 0 off).
[System.Serializable]
public class BusMain : MonoBehaviour
{
	/// <summary>
	/// Static: one value shared by every BusMain in the scene.
	/// </summary>
	public static float BusBrakeHand;
}
