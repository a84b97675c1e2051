using UnityEngine;

// The car's driving input, set by the touch controls: the hand brake (1 on, 0 off) and the throttle axis.
[System.Serializable]
public class CarMain : MonoBehaviour
{
	/// <summary>
	/// Both static: one value shared by every CarMain.
	/// </summary>
	public static float BrakeHand;
	public static float AxisV;
}
