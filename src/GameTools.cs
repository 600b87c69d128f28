using UnityEngine;

/// <summary>
/// 通用工具
/// </summary>
public class GameTools
{
    public static GameObject createPrefab(GameObject prefab, Transform parent)
    {
        return createPrefab(prefab, parent, Vector3.zero);
    }

    /// <summary>
    /// A copy of prefab under parent, at localPosition, with scale one.
    /// </summary>
    public static GameObject createPrefab(GameObject prefab, Transform parent, Vector3 localPosition)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.transform.parent = parent;
        go.transform.localPosition = localPosition;
        go.transform.localScale = Vector3.one;
        return go;
    }
}
