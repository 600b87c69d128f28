// Stand-in for PoolManager (namespace PathologicalGames): a small working pool of prefab copies.
// A SpawnPool registers itself in PoolManager.Pools under its object's name when it wakes.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount;
        /// <summary>
        /// limitAmount is never read here, so Spawn makes new copies without any cap. In
        /// PoolManager, limitAmount caps the copies when limitInstances is set.
        /// </summary>
        public int limitAmount;
        internal readonly List<Transform> instances = new List<Transform>();

        public PrefabPool(Transform prefab) { this.prefab = prefab; }
    }

    public class SpawnPool : MonoBehaviour
    {
        public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();
        readonly List<PrefabPool> pools = new List<PrefabPool>();

        void Awake() { PoolManager.Pools[name] = this; }

        public void CreatePrefabPool(PrefabPool pool)
        {
            pools.Add(pool);
            for (int i = 0; i < pool.preloadAmount; i++) Despawn(NewInstance(pool), transform);
        }

        Transform NewInstance(PrefabPool pool)
        {
            var copy = (Transform)Engine.Clone(pool.prefab, transform);
            pool.instances.Add(copy);
            return copy;
        }

        /// <summary>A despawned copy of the named prefab when there is one, else a new copy.</summary>
        public Transform Spawn(string prefabName)
        {
            PrefabPool pool = pools.First(p => p.prefab.name == prefabName);
            pool.instances.RemoveAll(t => t == null);
            Transform instance = pool.instances.FirstOrDefault(t => !t.gameObject.activeSelf) ?? NewInstance(pool);
            instance.parent = transform;
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void Despawn(Transform instance, Transform parent)
        {
            instance.gameObject.SetActive(false);
            instance.parent = parent;
        }

        public void DespawnAll()
        {
            foreach (PrefabPool pool in pools)
                foreach (Transform t in pool.instances.Where(t => t != null && t.gameObject.activeSelf).ToList())
                    Despawn(t, transform);
        }
    }
}
