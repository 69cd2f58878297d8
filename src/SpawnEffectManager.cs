using PrinoTor.Obnonex.MJ;
using UnityEngine;

/// <summary>
/// The pool of effects, reached from Lua through its one instance.
/// </summary>
public class SpawnEffectManager : SpawnManager
{
    private static SpawnEffectManager instance;

    public static SpawnEffectManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        if (instance == null) instance = this;
    }

    void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    public GameObject OnSpawnEffectByName(string name)
    {
        return Fetch(name);
    }

    public void OnRecycleEffect(GameObject go)
    {
        OnRecycle(go);
    }
}
