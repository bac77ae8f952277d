/*
 * Pools objects by name. PoolManager keeps one Pool per name, and a Pool reuses a parked object or
 * loads and instantiates the Resources asset at path + name. UnSpawn moves an object to
 * (1000,1000,1000), deactivates it and parks it in the pool found by its GameObject name. Clear
 * empties each pool's list but keeps the pools.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pool
{
    List<GameObject> _availables = new List<GameObject>();

    public Pool()
    {

    }

    public GameObject Spawn(string path, string name)
    {
        GameObject obj = null;
        // Reuse takes index 0, so parked objects come back in the order they were parked.
        if (_availables.Count <= 0)
        {
            obj = Object.Instantiate(Resources.Load(path + name)) as GameObject;
            // Naming the clone lets PoolManager.UnSpawn find its pool by go.name; Unity's
            // "(Clone)" suffix would otherwise miss the key.
            obj.name = name;
        }
        else
        {
            obj = _availables[0];
            obj.SetActive(true);
            _availables.Remove(obj);
        }
        return obj;
    }

    public void UnSpawn(GameObject go)
    {
        go.transform.position = new Vector3(1000, 1000, 1000);
        go.SetActive(false);
        _availables.Add(go);
    }

    public void Clear()
    {
        _availables.Clear();
    }
}

public class PoolManager : Singleton<PoolManager>
{
    Dictionary<string, Pool> _pools = new Dictionary<string, Pool>();

    public GameObject Spawn(string path, string name)
    {
        GameObject obj = null;
        if (_pools.ContainsKey(name))
        {
            obj = _pools[name].Spawn(path, name);
        }
        else
        {
            Pool p = new Pool();
            obj = p.Spawn(path, name);
            _pools.Add(name, p);
        }
        return obj;
    }

    public void UnSpawn(GameObject go)
    {
        // Throws KeyNotFoundException when go.name has no pool, for example an object that was
        // renamed after Spawn.
        _pools[go.name].UnSpawn(go);
    }

    public void Clear()
    {
        foreach (var p in _pools.Values)
        {
            p.Clear();
        }
    }
}
