// Stand-in for PoolManager (PathologicalGames): each pool hands out the object that the scene put
// in it under a name, shown.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool
    {
        public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

        public Transform Spawn(string prefabName)
        {
            Transform instance = prefabs[prefabName];
            instance.gameObject.SetActive(true);
            return instance;
        }
    }
}
