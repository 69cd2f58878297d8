/*
 * Pool for game targets, built on SpawnManager. OnSpwan fetches a named object from the registered
 * instance and removes any leftover iTween component before returning it. It logs an error and
 * returns null when the fetch yields nothing.
 */
using System;
using UnityEngine;

namespace PrinoTor.Obnonex.LKPY
{
    /// <summary>
    /// Pool of target objects. It registers its first instance and clears it when that instance is
    /// destroyed.
    /// </summary>
    public class TargetSpawnManager : PrinoTor.Obnonex.MJ.SpawnManager
    {
        private static TargetSpawnManager instance = null;

        public static TargetSpawnManager Instance
        {
            get { return TargetSpawnManager.instance; }
        }

        void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        void Start()
        {
            // Repeats the check from Awake, so it registers only if the slot is still empty when
            // Start runs.
            this.Awake();
        }

        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        public static GameObject OnSpwan(string name)
        {
            // Throws NullReferenceException if no instance is registered, for example after the
            // registered one has been destroyed.
            GameObject loChildNode = TargetSpawnManager.Instance.Fetch(name);
            if (loChildNode != null)
            {
                // Removes an iTween left from the object's earlier use, so it cannot move the
                // object again. Object.Destroy acts at the end of the frame, so the component
                // still exists when this method returns.
                iTween loChildNodeComponent = loChildNode.GetComponent<iTween>();
                if (loChildNodeComponent != null)
                {
                    UnityEngine.Object.Destroy(loChildNodeComponent); 
                }

                return loChildNode;
            }

            UnityEngine.Debug.LogError("Spwan FishContainer Error !!");

            return null;
        }
    }
}
