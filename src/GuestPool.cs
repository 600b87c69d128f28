/*
 * Wraps the PoolManager pool named "Guest" behind a static instance. That instance is set in
 * Awake, so it exists before any Start. Start registers one prefab pool per customer model,
 * loading Body_1 to Body_N, each preloading one instance and limited to five. Spawn, Despawn and
 * DespawnAll pass straight through to the pool.
 */
using UnityEngine;
using PathologicalGames;

public class GuestPool : MonoBehaviour {

	static public GuestPool instance;
	private SpawnPool spawnPool;
	
	void Awake() {
		instance = this;
	}
	
	void Start () {

		spawnPool = PoolManager.Pools ["Guest"];
		int PrefabCount = ModelManager.Instance.customerModelList.Count;
		for (int i = 1; i <= PrefabCount; ++i) {
			PrefabPool guestPrefabPool = new PrefabPool (Resources.Load<Transform>("Prefabs/Guest/Body_" + i));
			Debug.Log("prefab:" + guestPrefabPool.prefab.name);
			guestPrefabPool.preloadAmount = 1;
			guestPrefabPool.limitAmount = 5;
			
			spawnPool._perPrefabPoolOptions.Add (guestPrefabPool);
			spawnPool.CreatePrefabPool(guestPrefabPool);
		}
	}
	
	public GameObject Spawn(string name)
	{
		Transform clone = spawnPool.Spawn(name);
		return clone.gameObject;
	}
	
	public void Despawn(Transform trans)
	{
		// Despawned guests are reparented under this object.
		spawnPool.Despawn(trans, this.transform);
	}
	
	public void DespawnAll()
	{
		spawnPool.DespawnAll();
	}
}
