// Stand-in for the PoolingSystem plug-in: hands out the host's inactive pooled objects by name.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PoolingSystem : MonoBehaviour
{
	public static PoolingSystem Instance;
	public List<GameObject> pooledObjects = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}

	public GameObject InstantiateAPS(string itemName)
	{
		GameObject item = pooledObjects.FirstOrDefault(g => g.name == itemName && !g.activeSelf);
		if (item != null)
			item.SetActive(true);
		return item;
	}
}
