using UnityEngine;
using UnityScript.Lang;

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
		   GameObject[] enemies = null;
		   enemies = GameObject.FindGameObjectsWithTag(TagToSpawn);
		 
		   if(Extensions.get_length(enemies) == 0)
		   {
		 		Object.Instantiate(BuildingsPrefab, BuildingsPrefab.transform.position, BuildingsPrefab.transform.rotation);
				SpawnTrigger.gameObject.SetActive(false);
		   }
		   		

		}

	}
}
