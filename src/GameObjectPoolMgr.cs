using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池: one pool of inactive objects a prefab, keyed by name. GetObject reuses a pooled object
/// or makes a new one from the prefab; PutObject takes one back unless the pool is unknown or full,
/// and then the caller destroys it. A taken-back object gets the "Unuse" message on itself and
/// its children first, so its scripts can reset (floorcreat1.Unuse).
/// </summary>
public static class GameObjectPoolMgr
{
    private const int MaxPoolSize = 20;

    private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    private static readonly Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

    public static void InitPool(string name, GameObject prefab)
    {
        // A prefab of an earlier scene is gone after a load: the new one takes its place.
        if (!prefabs.ContainsKey(name) || prefabs[name] == null)
        {
            prefabs[name] = prefab;
        }
        if (!pools.ContainsKey(name))
        {
            pools[name] = new List<GameObject>();
        }
        pools[name].RemoveAll(o => o == null);
    }

    public static GameObject GetObject(string name, Vector3 position, Quaternion rotation)
    {
        if (!pools.ContainsKey(name))
        {
            Debug.LogError("GameObjectPoolMgr: no pool " + name);
            return null;
        }
        List<GameObject> pool = pools[name];
        GameObject obj = null;
        while (pool.Count > 0 && obj == null)
        {
            obj = pool[pool.Count - 1];
            pool.RemoveAt(pool.Count - 1);
        }
        if (obj == null)
        {
            obj = Object.Instantiate(prefabs[name], position, rotation);
        }
        // The object keeps the pool's name, so PutObject(obj.name, obj) finds its pool.
        obj.name = name;
        obj.transform.position = position;
        obj.transform.rotation = rotation;
        obj.SetActive(true);
        return obj;
    }

    public static bool PutObject(string name, GameObject obj)
    {
        if (obj == null || !pools.ContainsKey(name))
        {
            return false;
        }
        List<GameObject> pool = pools[name];
        if (pool.Contains(obj))
        {
            return true;
        }
        if (pool.Count >= MaxPoolSize)
        {
            return false;
        }
        SendUnuse(obj.transform);
        obj.SetActive(false);
        pool.Add(obj);
        return true;
    }

    private static void SendUnuse(Transform t)
    {
        t.gameObject.SendMessage("Unuse");
        for (int i = 0; i < t.childCount; i++)
        {
            SendUnuse(t.GetChild(i));
        }
    }
}
