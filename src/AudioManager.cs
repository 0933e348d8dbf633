using UnityEngine;

namespace Audio
{
    /// <summary>
    /// Plays the background music and the button clicks, as the music and sound settings allow.
    /// </summary>
    public class AudioManager : SingletonUnity<AudioManager>
    {
        public AudioSource BGSource;
        public AudioSource EffectSource;
        public AudioClip BGMusic;
        public AudioClip ClickClip;
        public AudioClip SwitchClip;

        public void PlayBG()
        {
            if (SingletonUnity<GameController>.Instance.MusicOn)
            {
                BGSource.clip = BGMusic;
                BGSource.loop = true;
                BGSource.Play();
            }
        }

        public void StopBG()
        {
            BGSource.Stop();
        }

        /// <summary>
        /// isSwitch picks the click of the mode switch.
        /// </summary>
        public void ButtonClick(bool isSwitch)
        {
            if (SingletonUnity<GameController>.Instance.SoundOn)
            {
                EffectSource.PlayOneShot(isSwitch ? SwitchClip : ClickClip);
            }
        }
    }
}
