/*
 * Keeps VehicleEnterScript's object active only while the Player collider is inside this trigger,
 * turning it on when the player enters and off when the player leaves.
 */
using UnityEngine;

[System.Serializable]
public class CarEnterTrigger : MonoBehaviour
{
	public GameObject VehicleEnterScript;
	public void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			VehicleEnterScript.gameObject.SetActive(true);					
		}
		
	}
	public void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			VehicleEnterScript.gameObject.SetActive(false);
		}
	}
}
