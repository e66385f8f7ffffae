/*
 * Reuses GameObjects by name: PopFromPool takes the last stored object of the named pool, or
 * instantiates its prefab when the pool is empty, and PushToPool deactivates an object and stores
 * it back for later reuse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : Singleton<ObjectPool>
{
    [System.Serializable]
    public class PoolItem
    {
        public string ItemName;
        public GameObject Prefab;
        public List<GameObject> Stored = new List<GameObject>();
    }

    [Header("Pools (set by the scene)")]
    public List<PoolItem> Pools = new List<PoolItem>();

    public GameObject PopFromPool(string itemName, Transform parent = null)
    {
        PoolItem Pool = FindPool(itemName);
        GameObject Item;
        if (Pool.Stored.Count > 0)
        {
            Item = Pool.Stored[Pool.Stored.Count - 1];
            Pool.Stored.RemoveAt(Pool.Stored.Count - 1);
        }
        else
        {
            Item = Instantiate(Pool.Prefab);
        }
        // Popped objects always come back inactive, whether reused or new, so the caller sets them
        // up before calling SetActive(true).
        Item.SetActive(false);
        if (parent != null)
        {
            Item.transform.SetParent(parent, false);
        }
        return Item;
    }

    public void PushToPool(string itemName, GameObject item, Transform parent = null)
    {
        item.SetActive(false);
        if (parent != null)
        {
            item.transform.SetParent(parent, false);
        }
        PoolItem Pool = FindPool(itemName);
        // An object pushed twice is stored only once, so it cannot later be handed out to two
        // callers at the same time.
        if (!Pool.Stored.Contains(item))
        {
            Pool.Stored.Add(item);
        }
    }

    PoolItem FindPool(string itemName)
    {
        for (int i = 0; i < Pools.Count; i++)
        {
            if (Pools[i].ItemName == itemName)
            {
                return Pools[i];
            }
        }
        // The first pool whose name matches wins; with no match the result is null.
        return null;
    }
}
