using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// Music plays on the main camera's AudioSource, the one SpectrumProcessor reads; effects play
    /// on a second source added here. Each sound is one clip.
    /// </summary>
    public class DiscoAudio : MonoBehaviour
    {
        /// <summary>
        /// Each combo step raises the combo note's pitch by this much.
        /// </summary>
        private const float COMBO_PITCH_STEP = 0.05f;

        private AudioSource _music;
        private AudioSource _effects;

        private AudioClip[] _menuMusic;
        private AudioClip _gameMusic;
        private AudioClip _pausedEffect;
        private AudioClip _coinCollect;
        private AudioClip _comboProgress;
        private AudioClip _characterExplosion;
        private AudioClip _openingGift;
        private AudioClip _scoreTick;

        private int _comboStep;

        private void Awake()
        {
            _music = Camera.main.GetComponent<AudioSource>();
            _music.loop = true;
            _effects = gameObject.AddComponent<AudioSource>();

            _menuMusic = new AudioClip[] { new AudioClip("MenuMusic") };
            _gameMusic = new AudioClip("GameMusic");
            _pausedEffect = new AudioClip("Paused");
            _coinCollect = new AudioClip("CoinCollect");
            _comboProgress = new AudioClip("ComboProgress");
            _characterExplosion = new AudioClip("CharacterExplosion");
            _openingGift = new AudioClip("OpeningGift");
            _scoreTick = new AudioClip("ScoreTick");
        }

        public void PlayMenuMusic(int index)
        {
            PlayMusic(_menuMusic[index]);
        }

        public void PlayGameMusic()
        {
            PlayMusic(_gameMusic);
        }

        public void PauseMusic(bool paused)
        {
            if (paused)
            {
                _music.Pause();
            }
            else
            {
                _music.UnPause();
            }
        }

        public void StopMusic()
        {
            _music.Stop();
        }

        /// <summary>
        /// Slow motion lowers the music's pitch along with the time scale.
        /// </summary>
        public void SetPitch(float pitch)
        {
            _music.pitch = pitch;
        }

        public void PlayPausedEffect()
        {
            PlayEffect(_pausedEffect, 1f, 1f);
        }

        public void PlayCoinCollect()
        {
            PlayEffect(_coinCollect, 1f, 1f);
        }

        /// <summary>
        /// The note rises with every step of the running combo.
        /// </summary>
        public void PlayComboProgress()
        {
            _comboStep++;
            PlayEffect(_comboProgress, 1f, 1f + _comboStep * COMBO_PITCH_STEP);
        }

        public void ResetComboProgress()
        {
            _comboStep = 0;
        }

        public void PlayCharacterExplosion()
        {
            PlayEffect(_characterExplosion, 1f, 1f);
        }

        public void PlayOpeningGift()
        {
            PlayEffect(_openingGift, 1f, 1f);
        }

        public void PlayScoreTick(float volume)
        {
            PlayEffect(_scoreTick, volume, 1f);
        }

        private void PlayMusic(AudioClip clip)
        {
            _music.clip = clip;
            _music.Play();
        }

        private void PlayEffect(AudioClip clip, float volume, float pitch)
        {
            _effects.pitch = pitch;
            _effects.PlayOneShot(clip, volume);
        }
    }
}
