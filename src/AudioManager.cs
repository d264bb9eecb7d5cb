using Microsoft.Xna.Framework.Audio;

namespace BrareTro
{
    /// <summary>
    /// Plays the game's XACT cues. Initialize must run before the first cue is asked for, and
    /// Update once a frame.
    /// </summary>
    public static class AudioManager
    {
        private static AudioEngine audioEngine;
        private static WaveBank waveBank;
        private static SoundBank soundBank;

        public static void Initialize(string settingsFile, string waveBankFile, string soundBankFile)
        {
            audioEngine = new AudioEngine(settingsFile);
            waveBank = new WaveBank(audioEngine, waveBankFile);
            soundBank = new SoundBank(audioEngine, soundBankFile);
        }

        public static void Update()
        {
            audioEngine.Update();
        }

        /// <summary>
        /// Plays a cue to its end; nothing can stop it.
        /// </summary>
        public static void PlayCue(string cueName)
        {
            soundBank.PlayCue(cueName);
        }

        /// <summary>
        /// A cue ready to play, for sounds that must be stopped or checked later.
        /// </summary>
        public static Cue GetCue(string cueName)
        {
            return soundBank.GetCue(cueName);
        }
    }
}
