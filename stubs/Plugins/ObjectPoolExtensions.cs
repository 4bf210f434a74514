// Stand-in for the object pool plug-in: registers a pool for a prefab.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPoolExtensions
{
	static HashSet<Component> pools = new HashSet<Component>();

	public static void CreatePool<T>(this T prefab) where T : Component
	{
		pools.Add(prefab);
	}
}
