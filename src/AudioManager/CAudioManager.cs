using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;

using GuitarGodsV1._0.Screens;
using GuitarGodsV1._0.Utilities;

namespace GuitarGodsV1._0.AudioManager
{
    /// <summary>
    /// Single shared audio manager, obtained through Get and never by direct construction.
    /// </summary>
    class CAudioManager
    {
        //Singelton
        #region Singleton
        //private patern
        //used to force the use of one class instance
        private AudioEngine audioEngine;
        private WaveBank waveBank;
        private SoundBank soundBank;


        private ContentManager m_content;

        private Song backgroundSong;

        /// <summary>
        /// Stays null until the first Get call.
        /// </summary>
        private static CAudioManager m_audioManager = null;

        public static CAudioManager Get()
        {
            if (m_audioManager == null)
            {
                // Initialize runs only here, so the XACT files load once per process.
                m_audioManager = new CAudioManager();
                m_audioManager.Initialize();
            }
            return m_audioManager;
        }
        #endregion
        #region variables

        private string audioEngineText;
        //Crude/dirty solution to get strings into sounds.xgs, even though the methods where not written in the class
        //It is verry messy, tetsed but long
        #region global variables
        string gv_Pitch = "gv_Pitch";
        /// <summary>
        /// These strings must match the global variable names in the XACT project exactly, because
        /// SetGlobalVariable looks them up by name.
        /// </summary>
        string gv_MusicTrackVolume = "gv_MusicTrackVolume";
        string gv_ReverbGain = "gv_ReverbGain";
        string gv_ReverbSend = "gv_ReverbSend";
        #endregion

        #region music files

        string m_sBackgroundSong1 = "03-ladyhawke-my_delirium";
        string m_sBackgroundSong2 = "IntroSong2";
        string m_sBackgroundSong3 = "IntroSong3";


        #endregion

        #endregion
        #region constructor
        //Constructor gets called once
        CAudioManager()
        {
            m_content = SingletonContentManager.Get().GetContentManager();
        }
        #endregion
        /// <summary>
        /// In initialize we will setup all the audioFiles
        /// </summary>
        public void Initialize()
        {
            //We need to define an AudioEngine class here as far as I know
            audioEngine = new AudioEngine("Content\\Audio\\Xact_build1.xgs");
            // The engine must exist first, since both banks are bound to it.
            waveBank = new WaveBank(audioEngine, "Content\\Audio\\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, "Content\\Audio\\Sound Bank.xsb");
            



        }
        /// <summary>
        /// Update that will update the audio at the runtime
        /// </summary>
        public void Update()
        {
            // Must be called every frame so XACT advances cues and applies changes to global
            // variables.
            audioEngine.Update();
            audioEngineText = audioEngine.ToString();
        }
        
        public AudioEngine GetAudioEngine()
        {
            return audioEngine;
        }
        #region update global variable
        /// <summary>
        /// SetPitch will set a pitch to the global variable
        /// for making the guitar sound
        /// </summary>
        public void SetPitch(float xValue)
        {
            // The variable is global to the engine, so every cue that reads the pitch variable
            // follows this value.
            audioEngine.SetGlobalVariable(gv_Pitch, xValue);
        }

        //GlobalVolume also works
        public void SetVolume(float xValue)
        {
            audioEngine.SetGlobalVariable(gv_MusicTrackVolume, xValue);
        }

        //ReverbGain might be usefull
        public void SetReverbGain(float xValue)
        {
            audioEngine.SetGlobalVariable(gv_ReverbGain, xValue);

        }
        public void SetReverbSend(float xValue)
        {
            audioEngine.SetGlobalVariable(gv_ReverbSend, xValue);
        }
        #endregion
        /// <summary>
        /// get the waveBank
        /// </summary>
        /// <returns></returns>
        public WaveBank GetWaveBank()
        {
            return waveBank;
        }
        /// <summary>
        /// get the soundBank
        /// </summary>
        /// <returns></returns>
        public SoundBank GetSoundBank()
        {
            return soundBank;
        }

        public void PlayBackgroundMusic()
        {
            backgroundSong = m_content.Load<Song>(m_sBackgroundSong1);
            MediaPlayer.Play(backgroundSong);
        }
        public void PlayMainMenuMusic()
        {
            backgroundSong = m_content.Load<Song>(m_sBackgroundSong2);
            MediaPlayer.Play(backgroundSong);
        }
        public void PlayLoadScreenMusic()
        {
            backgroundSong = m_content.Load<Song>(m_sBackgroundSong3);
            MediaPlayer.Play(backgroundSong);
        }

    }
}
