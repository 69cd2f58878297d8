/*
 * Wraps the pool in SpawnManager as a scene singleton and adds static helpers that fetch named
 * objects and set their scale. The first instance to wake claims Instance, and only that instance
 * clears it when destroyed. The static helpers go through Instance, so one instance must exist
 * before they are called.
 */
namespace PrinoTor.Obnonex.LKPY
{
    using PrinoTor.Obnonex.MJ;
    using UnityEngine;

    public class LYPYGameSpawnManager : SpawnManager
    {
        private static LYPYGameSpawnManager instance = null;
        public static LYPYGameSpawnManager Instance { get { return instance; } }
        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        private void Start()
        {
            // Repeats the claim in case none was made; an instance already set is kept.
            this.Awake();
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        public static GameObject OnSpawnEffectByName(string name)
        {
            GameObject effBulletNet = Instance.Fetch(name);
            if (effBulletNet != null)
            {
                // Effects are stretched 36 times on x and z while y stays at 1.
                effBulletNet.transform.localScale = new Vector3(36f, 1f, 36f);
                return effBulletNet;
            }
            else
            {
                // Each helper logs an error and returns null when the fetch fails, so callers must
                // check the result.
                Debug.LogError("Spwan BulletNet Error !!");
                return null;
            }
        }

        public static GameObject OnSpwanCoin()
        {

            GameObject coin = Instance.Fetch("CoinContainer");
            if (coin != null)
            {
                // Coins and presents are set to unit scale on every fetch.
                coin.transform.localScale = new Vector3(1f, 1f, 1f);
                return coin;
            }
            else
            {
                Debug.LogError("Spwan Coin Error !!");
                return null;
            }
        }

        public static GameObject OnSpwanPresent()
        {

            GameObject present = Instance.Fetch("PresentContainer");
            if (present != null)
            {
                present.transform.localScale = new Vector3(1f, 1f, 1f);
                return present;
            }
            else
            {
                Debug.LogError("Spwan Coin Error !!");
                return null;
            }
        }
    }
}
