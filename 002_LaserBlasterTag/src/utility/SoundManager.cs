using System;
using System.Collections.Generic;
using Otter;

// Load sound effect in one place, iterate to see if any of them are playing
// if true increment # at the end and iterate through again
// if none playing then load the next one and play it

namespace LaserBlasterTag.utility
{
    /// <summary>
    /// Copies of one effect are stored as numbered keys: the base name, then name1, name2 and so
    /// on, so that overlapping plays can each use a different copy.
    /// </summary>
    public class SoundManager
    {
        public static Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();
        public static bool isSoundEnabled = true;
        private static Sound locatedSound;

        public SoundManager()
        {
            LoadSounds();
        }

        public bool SoundIsEnabled
        {
            get { return isSoundEnabled; }
            set { isSoundEnabled = value; }
        }

        /// <summary>
        /// Tries the base key first and, while a copy is playing, moves to the next numbered key,
        /// up to 19. Copies from number 6 onward play at half volume.
        /// </summary>
        public static void PlayRequestedSound(string sound, float volume = 1f)
        {
            try
            {
                for(int i = 1; i <= 20; i++)
                {
                    sounds.TryGetValue(sound, out locatedSound);
                    if(locatedSound.IsPlaying)
                    {
                        if (i != 1)
                        {
                            // The suffix added last time, i - 1, is removed before adding the
                            // new one; from 10 on it is two digits long.
                            if ((i - 1).ToString().Length > 1)
                            {
                                sound = sound.Remove(sound.Length - 2);
                            }
                            else
                            {
                                sound = sound.Remove(sound.Length - 1);
                            }

                        }
                        sound = sound + i.ToString();
                        sounds.TryGetValue(sound, out locatedSound);
                    }
                    else
                    {
                        // When sound is muted and a free copy is found, the loop keeps going
                        // without playing anything.
                        if (isSoundEnabled)
                        {
                            if(i > 5)
                            {
                                volume = 0.5f;
                            }
                            locatedSound.Volume = volume;
                            locatedSound.Play();
                            break;
                        }
                    }
                }
            }
            catch
            {
                Console.WriteLine("playing the sound Failed");
            }
        }
        
        /// <summary>
        /// Each effect's base key and its file.
        /// </summary>
        private static readonly Dictionary<string, string> files = new Dictionary<string, string>
        {
            { "_levelStarted", "assets/sfx/levelStarted.ogg" }
        };

        public void LoadSounds()
        {
            foreach (var file in files)
            {
                sounds[file.Key] = new Sound(file.Value, false);
            }
            CreateSoundInstances();
        }
        
        public void CreateSoundInstances()
        {
            foreach (var file in files)
            {
                for (int i = 1; i < 20; i++)
                {
                    sounds[file.Key + i] = new Sound(file.Value, false);
                }
            }
        }
    }
}
