using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace _Core
{
    /// <summary>
    /// Music (one track at a time, from Content/music) and sound effects (from Content/sounds),
    /// read raw from WAV files, each file once.
    /// </summary>
    public class AudioManager
    {
        public bool MusicEnabled;
        public bool SoundEffectsEnabled;

        readonly Dictionary<string, SoundEffect> loaded = new Dictionary<string, SoundEffect>();
        readonly List<SoundEffectInstance> sounds = new List<SoundEffectInstance>();
        SoundEffectInstance music;
        string currentMusic = string.Empty;

        /// <summary>The name of the track playing; empty once it has ended.</summary>
        public string CurrentMusic
        {
            get
            {
                if (music != null && music.State == SoundState.Stopped)
                {
                    music.Dispose();
                    music = null;
                    currentMusic = string.Empty;
                }
                return currentMusic;
            }
        }

        SoundEffect Load(string path)
        {
            SoundEffect effect;
            if (!loaded.TryGetValue(path, out effect))
            {
                using (Stream stream = TitleContainer.OpenStream(Path.Combine(GameBase.ptr.Content.RootDirectory, path + ".wav")))
                {
                    effect = SoundEffect.FromStream(stream);
                }
                loaded[path] = effect;
            }
            return effect;
        }

        /// <summary>Stops the current track and plays music/name, when music is enabled.</summary>
        public void PlayMusic(string name)
        {
            if (music != null)
            {
                music.Stop();
                music.Dispose();
                music = null;
            }
            currentMusic = string.Empty;
            if (!MusicEnabled)
            {
                return;
            }
            music = Load("music/" + name).CreateInstance();
            music.Play();
            currentMusic = name;
        }

        /// <summary>Plays sounds/name once, when sound effects are enabled.</summary>
        public void PlaySound(string name)
        {
            if (!SoundEffectsEnabled)
            {
                return;
            }
            SoundEffectInstance sound = Load("sounds/" + name).CreateInstance();
            sound.Play();
            sounds.Add(sound);
        }

        public bool IsPlayingAnySound()
        {
            sounds.RemoveAll(sound =>
            {
                if (sound.State != SoundState.Stopped)
                {
                    return false;
                }
                sound.Dispose();
                return true;
            });
            return sounds.Count > 0;
        }
    }
}
