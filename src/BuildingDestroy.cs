/*
 * When the Player collider leaves this trigger, destroys the first object found with TagToDestroy
 * and the first with StrayEnemyTag, then reactivates SpawnTrigger.
 */
using UnityEngine;

[System.Serializable]
public class BuildingDestroy : MonoBehaviour
{
	public GameObject SpawnTrigger;
	public string StrayEnemyTag;
	public string TagToDestroy;
	public void OnTriggerExit(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			Object.Destroy(GameObject.FindWithTag(TagToDestroy));
			Object.Destroy(GameObject.FindWithTag(StrayEnemyTag));
			SpawnTrigger.gameObject.SetActive(true);
						
		}
	}
}
