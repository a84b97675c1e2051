using UnityEngine;

// The player's cash, spent in the shop.
[System.Serializable]
public class CashDisplay : MonoBehaviour
{
	/// <summary>
	/// Static: one total, whatever CashDisplay objects exist.
	/// </summary>
	public static int gold;
}
