// Stand-in for the Fast Pool asset: FastPoolManager.GetPool(id, prefab, createIfNotExists) gives the pool kept
// under an id (making one for the prefab when asked), FastPool.FastInstantiate<T>() reuses an inactive clone or
// clones the prefab, FPUniversalDespawner names the pool a prefab belongs to. The pools live on a
// FastPoolManager object in the scene (made on first use), so a scene load or Host.Reset drops them.
using System.Collections.Generic;
using UnityEngine;

public class FastPoolManager : MonoBehaviour
{
	private static FastPoolManager instance;

	private Dictionary<int, FastPool> pools = new Dictionary<int, FastPool>();

	public static FastPool GetPool(int id, GameObject prefab = null, bool createIfNotExists = true)
	{
		if (instance == null)
			instance = new GameObject("FastPoolManager").AddComponent<FastPoolManager>();

		FastPool pool;
		if (!instance.pools.TryGetValue(id, out pool) && createIfNotExists && prefab != null)
		{
			pool = new FastPool(prefab);
			instance.pools[id] = pool;
		}
		return pool;
	}
}

public class FastPool
{
	private GameObject prefab;
	private List<GameObject> clones = new List<GameObject>();

	public FastPool(GameObject prefab)
	{
		this.prefab = prefab;
	}

	public T FastInstantiate<T>() where T : Component
	{
		clones.RemoveAll(c => c == null);
		foreach (GameObject clone in clones)
		{
			if (!clone.activeSelf)
			{
				clone.SetActive(true);
				return clone.GetComponent<T>();
			}
		}

		GameObject newClone = (GameObject)Object.Instantiate(prefab);
		newClone.SetActive(true);
		clones.Add(newClone);
		return newClone.GetComponent<T>();
	}
}

public class FPUniversalDespawner : MonoBehaviour
{
	public int TargetPoolID;
}
