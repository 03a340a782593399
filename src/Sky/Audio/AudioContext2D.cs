using System;
using UnityEngine;

namespace Sky.Audio
{
    /// <summary>
    /// Plays the 2D sound effects, named groups of clips, through one AudioSource; the last instance
    /// to wake is the static one.
    /// </summary>
    public class AudioContext2D : MonoBehaviour
    {
        [Serializable]
        public class SFXGroup
        {
            public string name;
            public AudioClip[] clips;
        }

        public static AudioContext2D Instance;
        public AudioSource audioSource;
        public SFXGroup[] groups;

        void Awake()
        {
            Instance = this;
        }

        public void PlaySFX(string group, int index, bool loop = false)
        {
            audioSource.clip = Array.Find(groups, g => g.name == group).clips[index];
            audioSource.loop = loop;
            audioSource.Play();
        }
    }
}
