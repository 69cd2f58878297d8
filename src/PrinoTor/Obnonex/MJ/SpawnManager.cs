using System;
using System.Collections.Generic;
using UnityEngine;

namespace PrinoTor.Obnonex.MJ
{
    /// <summary>
    /// A prefab the pool hands out, and how many copies OnSpwan makes ahead.
    /// </summary>
    [Serializable]
    public class CacheObject
    {
        public GameObject prefab;
        public int cacheCount;
    }

    /// <summary>
    /// A pool of copies of its cached prefabs: fetched by prefab name, recycled by the copy's name
    /// (which is the prefab's name).
    /// </summary>
    public class SpawnManager : MJBehaviour
    {
        public CacheObject[] caches;
        private Dictionary<string, Queue<GameObject>> idle = new Dictionary<string, Queue<GameObject>>();

        /// <summary>
        /// Makes each cache's copies ahead, idle under this pool.
        /// </summary>
        public void OnSpwan()
        {
            foreach (CacheObject cache in caches)
            {
                for (int i = 0; i < cache.cacheCount; i++)
                {
                    OnRecycle(Create(cache.prefab));
                }
            }
        }

        public GameObject Fetch(string name)
        {
            return Fetch(name, transform);
        }

        public GameObject Fetch(string name, Transform parent)
        {
            GameObject go = null;
            Queue<GameObject> queue;
            if (idle.TryGetValue(name, out queue) && queue.Count > 0)
            {
                go = queue.Dequeue();
            }
            else
            {
                CacheObject cache = Array.Find(caches, c => c.prefab != null && c.prefab.name == name);
                if (cache == null) return null;
                go = Create(cache.prefab);
            }
            go.transform.parent = parent;
            go.SetActive(true);
            return go;
        }

        public void OnRecycle(GameObject go)
        {
            go.SetActive(false);
            go.transform.parent = transform;
            Queue<GameObject> queue;
            if (!idle.TryGetValue(go.name, out queue))
            {
                queue = new Queue<GameObject>();
                idle.Add(go.name, queue);
            }
            if (!queue.Contains(go)) queue.Enqueue(go);
        }

        private GameObject Create(GameObject prefab)
        {
            GameObject go = Instantiate(prefab) as GameObject;
            go.name = prefab.name;
            return go;
        }
    }
}
