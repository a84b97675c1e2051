/*
 * When the Player collider enters the trigger, instantiates BuildingsPrefab at the prefab's own
 * position and rotation and deactivates SpawnTrigger.
 */
using UnityEngine;

[System.Serializable]
public class BuildingsSpawn : MonoBehaviour
{
	public GameObject BuildingsPrefab;
	public GameObject SpawnTrigger;
	public string TagToSpawn;		
	public void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
		   GameObject[] buildings = GameObject.FindGameObjectsWithTag(TagToSpawn);
		 
		   // Spawning only when no TagToSpawn object exists keeps a repeat entry from stacking a
		   // second copy.
		   if(buildings.Length == 0)
		   {
		 		Object.Instantiate(BuildingsPrefab, BuildingsPrefab.transform.position, BuildingsPrefab.transform.rotation);
				SpawnTrigger.gameObject.SetActive(false);
		   }
		   		

		}

	}
}
