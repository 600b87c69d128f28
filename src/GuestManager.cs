/*
 * Builds guest objects from pooled prefabs and creates guest status UI. createGuest spawns by
 * prefab name and adds a Guest and a BoxCollider when the prefab lacks them. It then scales the
 * first child and links the GuestAnimatorManager on that child's first child back to the guest.
 * The manager is re-enabled because LeaveFinish disables it before despawning.
 */
using UnityEngine;

/// <summary>
/// 用来创建客人
/// </summary>
public class GuestManager : MonoBehaviour{

    static GuestManager _instance = null;
    private GuestManager()
    {
    }

    public static GuestManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new GameObject("GuestManager").AddComponent<GuestManager>();
            return _instance;
        }
    }

    public static Guest createGuest(string guestPrefabName)
    {

        GameObject go = GuestPool.instance.Spawn(guestPrefabName);
        Guest guest = go.GetComponent<Guest>();
        if (guest == null)
        {
            guest = go.AddComponent<Guest>();
        }

        guest.guestBoxCollider = go.GetComponent<BoxCollider>();
        if (guest.guestBoxCollider == null)
        {
            guest.guestBoxCollider = go.AddComponent<BoxCollider>();
            // The default collider size is set only when the collider was added here; a prefab's
            // own collider keeps its size.
            guest.guestBoxCollider.size = new Vector3(40,200,1);
        }
        
        // The prefab needs a body child whose first child holds a GuestAnimatorManager, or
        // GetChild or the enabled write throws.
        Transform bodyTransform = go.transform.GetChild(0);
        bodyTransform.localScale = new Vector3(56,56,1);
        Transform animatorTransform = bodyTransform.GetChild(0);

        guest.guestAnimatorManager = animatorTransform.GetComponent<GuestAnimatorManager>();
        guest.guestAnimatorManager.enabled = true;
        guest.guestAnimatorManager.guest = guest;
        return guest;
    }

    public static GuestState createGuestState()
    {
        GameObject go = Instantiate(Resources.Load("Prefabs/GuestStateRoot")) as GameObject;
        return go.GetComponent<GuestState>();
    }
}
