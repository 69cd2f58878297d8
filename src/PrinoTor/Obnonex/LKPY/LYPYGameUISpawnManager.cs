/*
 * Singleton pool for UI effects, built on SpawnManager. The first instance to run Awake registers
 * itself. Static helpers then fetch named objects, such as score, coin and crit effects, from that
 * instance. Each helper logs an error and returns null when the fetch yields nothing.
 */
using UnityEngine;


namespace PrinoTor.Obnonex.LKPY
{
    public class LYPYGameUISpawnManager : PrinoTor.Obnonex.MJ.SpawnManager
    {
        private static LYPYGameUISpawnManager instance = null;

        public static LYPYGameUISpawnManager Instance
        {
            get { return LYPYGameUISpawnManager.instance; }
        }

        void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        /// <summary>
        /// Repeats the registration from Awake. It takes effect only if the slot was emptied after
        /// this object's Awake ran.
        /// </summary>
        void Start()
        {
            this.Awake();
        }

        /// <summary>
        /// Empties the shared slot when this is the registered instance. Static helpers then see a
        /// null Instance until another instance registers.
        /// </summary>
        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        /// <summary>
        /// Fetches the object by name and resets its local scale to 1, so a pooled object does not
        /// keep a scale set earlier. Instance must already be registered, otherwise the call throws
        /// NullReferenceException before anything is fetched.
        /// </summary>
        public static GameObject OnSpwan(string name)
        {
            GameObject loChildNode = LYPYGameUISpawnManager.Instance.Fetch(name);
            if (loChildNode != null)
            {
                loChildNode.transform.localScale = new Vector3(1,1,1);
                return loChildNode;
            }

            UnityEngine.Debug.LogError("Spwan " + name + " Error !!");

            return null;
        }

        /// <summary>
        /// Same as OnSpwan with the fixed name TargetScore, including the scale reset to 1.
        /// </summary>
        public static GameObject OnSpwanScore()
        {
            GameObject loChildNode = LYPYGameUISpawnManager.Instance.Fetch("TargetScore");
            if (loChildNode != null)
            {
                loChildNode.transform.localScale = new Vector3(1, 1, 1);
                return loChildNode;
            }

            UnityEngine.Debug.LogError("Spwan TargetScore Error !!");

            return null;
        }

        /// <summary>
        /// This helper and the ones below hand back the fetched object as it comes from the pool,
        /// with no scale reset. Callers must set scale themselves if they need it.
        /// </summary>
        public static GameObject OnSpwanCoinZhu()
        {
            GameObject loChildNode = LYPYGameUISpawnManager.Instance.Fetch("MainGameCoinZhu");
            if (loChildNode != null)
            {
                return loChildNode;
            }

            UnityEngine.Debug.LogError("Spwan MainGameCoinZhu Error !!");

            return null;
        }
        public static GameObject OnSpwanZhuanQuan()
        {
            GameObject loChildNode = LYPYGameUISpawnManager.Instance.Fetch("ZhuanQuan");
            if (loChildNode != null)
            {
                return loChildNode;
            }

            UnityEngine.Debug.LogError("Spwan ZhuanQuan Error !!");

            return null;
        }
        public static GameObject OnSpwanCril()
        {
            GameObject loChildNode = LYPYGameUISpawnManager.Instance.Fetch("Crit");
            if (loChildNode != null)
            {
                return loChildNode;
            }

            UnityEngine.Debug.LogError("Spwan Crit Error !!");

            return null;
        }
        /// <summary>
        /// Same null handling as the helpers above, written with an explicit else branch. It
        /// fetches the pool name Coin.
        /// </summary>
        public static GameObject OnSpwanBoxCoin()
        {
            GameObject loChildNode = LYPYGameUISpawnManager.Instance.Fetch("Coin");
            if (loChildNode != null)
            {
                return loChildNode;
            }
            else
            {
                UnityEngine.Debug.LogError("Spwan BoxCoin Error !!");
                return null;
            }

        }
    }
}
