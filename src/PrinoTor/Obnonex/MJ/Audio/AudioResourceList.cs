/*
 * Keeps a list of AudioClips, adding them without duplicates and looking them up by name
 * regardless of case.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PrinoTor.Obnonex.MJ.Audio
{
    public class AudioResourceList : MJBehaviour
    {
        public List<AudioClip> AudioList;
        public void AddAudioClip(AudioClip clip)
        {
            if (!AudioList.Contains(clip))
            {
                AudioList.Add(clip);
            }
        }
        public AudioClip GetClipInList(string name)
        {
            for (int i = 0; i < AudioList.Count; i++)
            {
                // Compares lower-cased names and returns the first match, or null if none matches.
                // name must not be null when the list is non-empty.
                if (AudioList[i].name.ToLower() == name.ToLower())
                {
                    return AudioList[i];
                }
            }
            return null;

        }
        public void RemoveNullClip()
        {
            // Walks backwards so that RemoveAt doesn't shift entries not yet visited. Destroyed
            // clips compare equal to null and are removed as well.
            for (int i = AudioList.Count - 1; i >= 0; i--)
            {
                if (AudioList[i] == null)
                {
                    AudioList.RemoveAt(i);
                }
            }
        }
        public void ClearClips()
        {
            AudioClip clip = null;
            for (int i = AudioList.Count - 1; i >= 0; i--)
            {
                clip = AudioList[i];
                AudioList.RemoveAt(i);
            }
        }
    }
}
