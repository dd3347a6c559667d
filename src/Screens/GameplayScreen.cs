/*
 * Runs the playing screen of a gamepad-driven guitar: the controlling player's pad buttons become
 * chord cues, and the sticks set volume, pitch, reverb send and a minimum gap between notes. Draw
 * shows dials and indicators for that same state. LoadContent must run before Update, HandleInput
 * or Draw, because it loads every texture and fills the per-chord cue grids that the constructor
 * only allocates. HandleGPGuitarInput_S1 changes the shared fields, PlayCue starts a fresh cue and
 * records it in a fifteen-slot ring that StopAllCues stops and disposes, and Update pushes pitch,
 * volume and reverb send to the audio manager. UnloadContent disposes the cue grids and unloads
 * the textures.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GuitarGodsV1._0.AudioManager;
using GuitarGodsV1._0.Utilities;

#endregion

namespace GuitarGodsV1._0.Screens
{
    /// <summary>
    /// This screen implements the actual game logic. 
    /// </summary>
    class GameplayScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Created on the first LoadContent call only and unloaded in UnloadContent, so every
        /// texture below lives exactly as long as this manager.
        /// </summary>
        ContentManager content;
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        /// <summary>
        /// HandleInput passes the pad state on to the guitar handler only while this is true, and
        /// nothing in this class sets it to false.
        /// </summary>
        private bool controllingGuitar = true;
        private bool bDistortion = true;

        Texture2D backgroundTexture;
        Texture2D pitchDial, volumeDial, metalDial;

        //Konstanten:
        private int num_soundsInGuitarArray = 16;
        private int num_soundsInDrumArray = 12;
        /// <summary>
        /// Size of the playingCues ring; PlayCue's counter cycles through slots 0 to 14, so it must
        /// stay above 14.
        /// </summary>
        private int max_CuesPlaying = 15;
        /// <summary>
        /// Size of noteTexture; activeNote values 0 to 6 index into it, one per note A to G.
        /// </summary>
        private int max_Notes = 7;

        private Vector2 pitchTempvec, pitchTempvec2, pitchTempvecDefault;


        Texture2D miniLogo,miniLogo2;
        Color miniLogoColor, miniLogoColor2 ;
        /// <summary>
        /// Alpha of the small logo tint, raised by 8 per Update; as a byte it runs 0, 8, ..., 248
        /// and then wraps to 0, so one fade cycle lasts 32 updates.
        /// </summary>
        byte logo2Alpha = 0;

        Texture2D[] effectTexture;
        Texture2D[] noteTexture;
        Texture2D[] volTexture;
        Texture2D[] pitchTexture;
        
        Texture2D pitchPositive,pitchNegative;
        Texture2D[] metalTextureL;
        /// <summary>
        /// Three decimal digits of the rounded metalfactor, set by SetMetalTextures: index 0 ones,
        /// 1 tens, 2 hundreds. Draw uses them to pick the right, middle and left metal textures.
        /// </summary>
        int[] currentMetalTexture;
        Texture2D[] metalTextureM;
        Texture2D[] metalTextureR;

        Texture2D effectLock;
        Texture2D trialGameplay;

        /// <summary>
        /// While true, the DPad cannot change activeDistortion and Draw overlays the lock texture;
        /// pressing both sticks together toggles it.
        /// </summary>
        bool effectLocked = false;
        bool stackPlayed=false;
        /// <summary>
        /// Static, so it is shared by every GameplayScreen and carries over when a new screen is
        /// created. It starts at 1, which means slot 0 of playingCues is first used only after the
        /// first wrap.
        /// </summary>
        static int counter = 1;
       

        /// <summary>
        /// PlayCue pushes the note of each cue it actually starts; 30 is only the initial capacity,
        /// since Stack grows as needed.
        /// </summary>
        Stack<enum_Notes> noteStack = new Stack<enum_Notes>(30);

        //Distortion Sounds: A - G
        private int[][] two;
        /// <summary>
        /// Each chord grid is indexed [activeDistortion][technique]. Rows have 16 slots, but
        /// PrepareJaggedArray fills only the first six, in the order that GetTechnique returns.
        /// </summary>
        private Cue[][] CueA;
        private Cue[][] CueB;
        private Cue[][] CueC;
        private Cue[][] CueD;
        private Cue[][] CueE;
        private Cue[][] CueF;
        private Cue[][] CueG;
        private Cue[] a_Drums;
        /// <summary>
        /// Ring of recently started cues that StopAllCues walks; entries may be null, stopped or
        /// already disposed.
        /// </summary>
        private Cue[] playingCues;

        private int[] distortionVersion;
        private int maxDistortionVersions, maxTechniques;
        /// <summary>
        /// Row of the cue grids and index of effectTexture, kept in 0 to 3 by the wrap-around DPad
        /// logic.
        /// </summary>
        private int activeDistortion = 0;

        private bool Playing = false;
        private bool autoshred = false;

        /// <summary>
        /// Set each frame from held buttons; GetTechnique reads bAlternateSound, bSinglestring and
        /// bLeftTechnique to choose a technique column.
        /// </summary>
        private bool bAlternateSound, bLeftTechnique, bUpTechnique, bSinglestring;
        
        private float vol, pitch, pan, reverb, reverbSend;
        /// <summary>
        /// Volume runs from 0 to 100. The stick handlers test the bound only before stepping, so
        /// the value can overshoot by up to vpp_delta for one frame.
        /// </summary>
        private float vol_default = 100, vol_min = 0.0f, vol_max = 100;                                                                   

        private float pan_default = 0.0f;
        /// <summary>
        /// Pitch is centred on 50 in a 0 to 100 range; Draw treats 50 as neutral and chooses the
        /// plus or minus overlay on either side of it.
        /// </summary>
        private float pitch_default = 50, pitchPan_min = 0, pitchPan_max = 100;             
        /// <summary>
        /// Step per frame at full stick deflection, scaled by the stick axis, for both pitch and
        /// volume.
        /// </summary>
        private float vpp_delta = 1;

        private float reverb_default = 0.0f;                                                             
        private float reverb_min = 0.0f, reverb_max = 100;
        /// <summary>
        /// Per-frame step for reverbSend, which the stick code bounds with reverb_min and
        /// reverb_max rather than the reverbSend limits.
        /// </summary>
        private float reverb_delta = 2;                                                                

        private float reverbSend_default = 50.0f, reverbSend_min = 0.0f, reverbSend_max = 100;
        private float reverbSend_delta = 2;                                                         

        private float dialRadiansMin = 4.7f, dialRadiansMax = 0.0f;
        private float minMaxDelta;
        private float volRotationAngle, pitchRotationAngle;


        private int metalXPosDefault = -200, metalYPosDefault, metalXPosMin = 0, metalXPosMax = 250;
        private float metalXDelta;

        /// <summary>
        /// metalfactor is the minimum number of milliseconds between two guitar cues in PlayCue. It
        /// defaults to 149, stays within 0 to 999 (give or take one stick step) and moves by up to
        /// 3 per frame on the right stick.
        /// </summary>
        private float metalfactor_default = 149.0f, metalfactor_min = 0.0f, metalfactor_KBdelta = 1.0f, metalfactor_GPdelta = 3, metalfactor_max = 999.0f, metalfactor = 0.0f, metalfactor_range_size;
        private float beatfactor_default = 200.0f, beatfactor_min, beatfactor_max, beatfactor_KBdelta = 1.0f, beatfactor_GPdelta = 5, beatfactor;
        /// <summary>
        /// Debounce window in milliseconds for the DPad effect switch and for the both-sticks lock
        /// toggle.
        /// </summary>
        private double d_distortion_toggle_delay = 40;

        private float RotationAngle;
        private float scale;
        private Vector2 volOrigin, pitchOrigin, metalOrigin;
        /// <summary>
        /// 99 marks that no note has been played yet, so Draw skips the note texture; it then holds
        /// the index of the last note button pressed.
        /// </summary>
        private int activeNote = 99;
        private Vector2 screenpos;

        /// <summary>
        /// Real time of the last frame on which a DPad direction or the both-sticks combination was
        /// held; both debounces share it.
        /// </summary>
        double d_LastUpdate;
        private int bufferArray_max = 13;
        /// <summary>
        /// Real time at which PlayCue last started a guitar cue, compared with metalfactor to gate
        /// the next one.
        /// </summary>
        private double lastplayedguitar, lastplayeddrum, firstplayed;

        #endregion

        #region Initialisierung


        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen()
        {


            #region distortionVersion Array Initialisierung

            // Four sound variants and six playing techniques; these sizes must match the Klang and
            // Haltung arrays in PrepareJaggedArray and the loops in DisposeArrays.
            maxDistortionVersions = 4;
            maxTechniques = 6;

            //Distortion array wird initialisiert.
            distortionVersion = new int[maxDistortionVersions];

            activeDistortion = 0;

            //Substanzvariablen werden gesetzt
            vol = vol_default;
            pitch = pitch_default;
            pan = pan_default;
            reverb = reverb_default;
            reverbSend = reverbSend_default;

            metalfactor = metalfactor_default;
            beatfactor = beatfactor_default;

            // dialRadiansMin minus dialRadiansMax, so 4.7 with the defaults.
            minMaxDelta = dialRadiansMin - dialRadiansMax;

            // Span of the metalfactor range, 999 with the defaults.
            metalfactor_range_size = (metalfactor_max - metalfactor_min);

            #endregion

            // Base-class transition times: 1.5 seconds to fade in and 0.5 seconds to fade out.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);


            // Allocates a 4-by-16 grid for each of the seven chords; every slot stays null until
            // LoadContent calls PrepareJaggedArray.
            InitJaggedArray(out CueA, maxDistortionVersions, num_soundsInGuitarArray);
            InitJaggedArray(out CueB, maxDistortionVersions, num_soundsInGuitarArray);
            InitJaggedArray(out CueC, maxDistortionVersions, num_soundsInGuitarArray);
            InitJaggedArray(out CueD, maxDistortionVersions, num_soundsInGuitarArray);
            InitJaggedArray(out CueE, maxDistortionVersions, num_soundsInGuitarArray);
            InitJaggedArray(out CueF, maxDistortionVersions, num_soundsInGuitarArray);
            InitJaggedArray(out CueG, maxDistortionVersions, num_soundsInGuitarArray);


            // Holds the last 15 cues that PlayCue started, so that StopAllCues can silence them.
            playingCues = new Cue[max_CuesPlaying];
            effectTexture = new Texture2D[maxDistortionVersions];
            noteTexture = new Texture2D[max_Notes];

            // Eleven dial frames each for volume and pitch, matching the 0 to 10 results of
            // GetVolumeTexture and GetPitchTexture.
            volTexture = new Texture2D[11];
            pitchTexture = new Texture2D[11];
            // Ten digit images (0 to 9) for each of the three metalfactor digit positions.
            metalTextureL = new Texture2D[10];
            metalTextureM = new Texture2D[10];
            metalTextureR = new Texture2D[10];


            currentMetalTexture = new int[3];

            metalOrigin.X = metalXPosDefault;
            metalOrigin.Y = metalYPosDefault;

            pitchTempvecDefault.X = 0;
            pitchTempvecDefault.Y = 0;

            pitchTempvec.X = pitchTempvecDefault.X;
            pitchTempvec.Y = pitchTempvecDefault.Y;

            miniLogoColor = new Color(255, 255, 255);
            logo2Alpha = 0;
            // Starts fully transparent; only miniLogoColor gets its alpha from logo2Alpha in Draw.
            miniLogoColor2 = new Color(255, 255, 255, (int)logo2Alpha);
        }  
        #endregion
        /// <summary>
        /// Laden der JaggedArrays (Keine Ahnung warum).
        /// </summary>
        private void PrepareJaggedArray(Cue[][] _JaggedArray, string _chord)
        {
            // j walks the sound variants (the rows) and k the techniques (the columns); k is reset
            // after each row.
            int j = 0;
            int k = 0;
            string cueName;//Dynamische CueName-Composition per forschleife
            // The order here sets the row index: CLEAN is row 0, through to LUNACY at row 3, which
            // activeDistortion selects.
            string[] Klang = { "CLEAN", "XTONE", "PHASE", "LUNACY" };
            // The order here sets the column index that GetTechnique returns: 0 POWERCHORD, 1
            // SINGLE, 2 LEFT, 3 to 5 the _ALT variants.
            string[] Haltung = { "POWERCHORD", "SINGLE", "LEFT", "POWERCHORD_ALT", "SINGLE_ALT", "LEFT_ALT" };

            foreach (string sound in Klang)
            {
                foreach (string technique in Haltung)
                {
                    // For example, chord "A", technique "SINGLE" and sound "PHASE" produce
                    // "A_SINGLE_PHASE" in slot [2][1].
                    cueName = _chord + "_" + technique + "_" + sound;
                    // Each slot gets its own cue instance from the sound bank. PlayCue later uses
                    // only that cue's Name to request a new one.
                    _JaggedArray[j][k] = CAudioManager.Get().GetSoundBank().GetCue(cueName);
                    ++k;
                }
                ++j;
                k = 0;
            }
        }

        /// <summary>
        /// Freigabe der JaggedArrays.
        /// </summary>
        private void DisposeArrays(Cue[][] _JaggedArray)
        {
            // Walks the same 4-by-6 block that PrepareJaggedArray filled. These are the references
            // currently in the grid, which PlayCue may have replaced with newer cues.
            for (int i = 0; i < maxDistortionVersions; i++)
            {
                for (int j = 0; j < maxTechniques; j++)
                {
                    _JaggedArray[i][j].Dispose();
                }
            }
        }



        #region Load/Unload Content

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // Reuses an existing manager, so a second LoadContent does not create another one.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            trialGameplay = content.Load<Texture2D>("Textures//gameplayscreenTrial");

            backgroundTexture = content.Load<Texture2D>("Textures//gameplayscreen");


            effectLock = content.Load<Texture2D>("Textures//lock");
            miniLogo = content.Load<Texture2D>("Textures//miniBackgroundLogo");
            miniLogo2 = content.Load<Texture2D>("Textures//miniBackgroundLogo2");


            //Load Effect Textures
            effectTexture[0] = content.Load<Texture2D>("Textures//effectClean");
            // The effect textures are stored by index rather than in source order: 0 clean, 1
            // distortion, 2 phase, 3 digital, matching activeDistortion.
            effectTexture[2] = content.Load<Texture2D>("Textures//effectPhase");
            effectTexture[1] = content.Load<Texture2D>("Textures//effectDistortion");
            effectTexture[3] = content.Load<Texture2D>("Textures//effectDigital");

            //Load Note Textures
            noteTexture[0] = content.Load<Texture2D>("Textures//noteA");
            // Note textures 0 to 6 stand for A to G, the same numbers HandleGPGuitarInput_S1
            // writes to activeNote.
            noteTexture[1] = content.Load<Texture2D>("Textures//noteB");
            noteTexture[2] = content.Load<Texture2D>("Textures//noteC");
            noteTexture[3] = content.Load<Texture2D>("Textures//noteD");
            noteTexture[4] = content.Load<Texture2D>("Textures//noteE");
            noteTexture[5] = content.Load<Texture2D>("Textures//noteF");
            noteTexture[6] = content.Load<Texture2D>("Textures//noteG");

            //Create Wheels
            volTexture[0] = content.Load<Texture2D>("Textures//vol0");
            volTexture[1] = content.Load<Texture2D>("Textures//vol1");
            volTexture[2] = content.Load<Texture2D>("Textures//vol2");
            volTexture[3] = content.Load<Texture2D>("Textures//vol3");
            volTexture[4] = content.Load<Texture2D>("Textures//vol4");
            volTexture[5] = content.Load<Texture2D>("Textures//vol5");
            volTexture[6] = content.Load<Texture2D>("Textures//vol6");
            volTexture[7] = content.Load<Texture2D>("Textures//vol7");
            volTexture[8] = content.Load<Texture2D>("Textures//vol8");
            volTexture[9] = content.Load<Texture2D>("Textures//vol9");
            volTexture[10] = content.Load<Texture2D>("Textures//vol10");

            pitchTexture[0] = content.Load<Texture2D>("Textures//pitch00");
            pitchTexture[1] = content.Load<Texture2D>("Textures//pitch01");
            pitchTexture[2] = content.Load<Texture2D>("Textures//pitch02");
            pitchTexture[3] = content.Load<Texture2D>("Textures//pitch03");
            pitchTexture[4] = content.Load<Texture2D>("Textures//pitch04");
            pitchTexture[5] = content.Load<Texture2D>("Textures//pitch05");
            pitchTexture[6] = content.Load<Texture2D>("Textures//pitch06");
            pitchTexture[7] = content.Load<Texture2D>("Textures//pitch07");
            pitchTexture[8] = content.Load<Texture2D>("Textures//pitch08");
            pitchTexture[9] = content.Load<Texture2D>("Textures//pitch09");
            pitchTexture[10] = content.Load<Texture2D>("Textures//pitch10");

            pitchPositive = content.Load<Texture2D>("Textures//pitchPlus");
            pitchNegative = content.Load<Texture2D>("Textures//pitchMinus");

            // The L set is drawn for the hundreds digit, the M set for the tens and the R set for
            // the ones.
            metalTextureL[0] = content.Load<Texture2D>("Textures//metal0");
            metalTextureL[1] = content.Load<Texture2D>("Textures//metal1");
            metalTextureL[2] = content.Load<Texture2D>("Textures//metal2");
            metalTextureL[3] = content.Load<Texture2D>("Textures//metal3");
            metalTextureL[4] = content.Load<Texture2D>("Textures//metal4");
            metalTextureL[5] = content.Load<Texture2D>("Textures//metal5");
            metalTextureL[6] = content.Load<Texture2D>("Textures//metal6");
            metalTextureL[7] = content.Load<Texture2D>("Textures//metal7");
            metalTextureL[8] = content.Load<Texture2D>("Textures//metal8");
            metalTextureL[9] = content.Load<Texture2D>("Textures//metal9");

            metalTextureM[0] = content.Load<Texture2D>("Textures//metal-0");
            metalTextureM[1] = content.Load<Texture2D>("Textures//metal-1");
            metalTextureM[2] = content.Load<Texture2D>("Textures//metal-2");
            metalTextureM[3] = content.Load<Texture2D>("Textures//metal-3");
            metalTextureM[4] = content.Load<Texture2D>("Textures//metal-4");
            metalTextureM[5] = content.Load<Texture2D>("Textures//metal-5");
            metalTextureM[6] = content.Load<Texture2D>("Textures//metal-6");
            metalTextureM[7] = content.Load<Texture2D>("Textures//metal-7");
            metalTextureM[8] = content.Load<Texture2D>("Textures//metal-8");
            metalTextureM[9] = content.Load<Texture2D>("Textures//metal-9");

            metalTextureR[0] = content.Load<Texture2D>("Textures//metal--0");
            metalTextureR[1] = content.Load<Texture2D>("Textures//metal--1");
            metalTextureR[2] = content.Load<Texture2D>("Textures//metal--2");
            metalTextureR[3] = content.Load<Texture2D>("Textures//metal--3");
            metalTextureR[4] = content.Load<Texture2D>("Textures//metal--4");
            metalTextureR[5] = content.Load<Texture2D>("Textures//metal--5");
            metalTextureR[6] = content.Load<Texture2D>("Textures//metal--6");
            metalTextureR[7] = content.Load<Texture2D>("Textures//metal--7");
            metalTextureR[8] = content.Load<Texture2D>("Textures//metal--8");
            metalTextureR[9] = content.Load<Texture2D>("Textures//metal--9");

            //Load Guitar Sounds
            PrepareJaggedArray(CueA, "A");
            // Fills each chord grid from the sound bank, so the audio manager must already hold a
            // loaded sound bank at this point.
            PrepareJaggedArray(CueB, "B");
            PrepareJaggedArray(CueC, "C");
            PrepareJaggedArray(CueD, "D");
            PrepareJaggedArray(CueE, "E");
            PrepareJaggedArray(CueF, "F");
            PrepareJaggedArray(CueG, "G");

            // Background music starts once all cues and textures are loaded.
            CAudioManager.Get().PlayBackgroundMusic();

            // once the load has finished, we use ResetElapsedTime to tell the game's
            // timing mechanism that we have just finished a very long frame, and that
            // it should not try to catch up.
            //Hilfreich damit Load-Vorgang nicht "abgespielt" wird.
            ScreenManager.Game.ResetElapsedTime();
        }


        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            // Frees the cues held in each chord grid before the textures are released.
            DisposeArrays(CueA);
            DisposeArrays(CueB);
            DisposeArrays(CueC);
            DisposeArrays(CueD);
            DisposeArrays(CueE);
            DisposeArrays(CueF);
            DisposeArrays(CueG);

            content.Unload();
        }


        #endregion

        #region Update and Draw

        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when the pause menu is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {

            // The audio engine is updated every frame, and the current pitch, volume and reverb
            // send are pushed each time, so changes made during input take effect on the next
            // Update.
            CAudioManager.Get().GetAudioEngine().Update();
            CAudioManager.Get().SetPitch(pitch);
            CAudioManager.Get().SetVolume(vol);
            CAudioManager.Get().SetReverbSend(reverbSend);

            // Steps the logo alpha by 8; byte wrap-around takes it from 248 back to 0.
            if (logo2Alpha < 255)
            {
                logo2Alpha += 8;
            }
            else
            {
                logo2Alpha = 0;
            }

            // The base class handles transitions, so it runs after the audio update on every
            // frame, whether or not another screen has focus.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input, GameTime gameTime)
        {
            // The input state is required, since every lookup below reads its per-player arrays.
            if (input == null)
                throw new ArgumentNullException("input");

            // Look up inputs for the active player profile.
            int xplayerIndex = (int)ControllingPlayer.Value;
 
            KeyboardState keyboardState = input.CurrentKeyboardStates[xplayerIndex];
            GamePadState gamepadState = input.CurrentGamePadStates[xplayerIndex];

            // The game pauses either if the user presses the pause button...
            bool gamePadDisconnected = !gamepadState.IsConnected && input.GamePadWasConnected[xplayerIndex];

            // Pausing pushes a PauseMenuScreen, yet input for this frame still reaches the guitar
            // handler below.
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }

            if (controllingGuitar)
            {
                HandleGPGuitarInput_S1(ref gamepadState, gameTime);
            }
        }

        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // This game has a blue background. Why? Because!
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.CornflowerBlue, 0, 0);

            // Every layer is drawn stretched over the whole viewport, so the textures overlay one
            // another in draw order.
            var viewport = ScreenManager.GraphicsDevice.Viewport;
            var fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            // Only the background fades with the transition; the overlays use full white, and the
            // whole back buffer is darkened at the end.
            byte fade = TransitionAlpha;

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            spriteBatch.Draw(backgroundTexture, fullscreen,
                             new Color(fade, fade, fade));
            // The volume dial frame comes from GetVolumeTexture, which maps 0 to 100 onto indices
            // 0 to 10.
            spriteBatch.Draw(volTexture[GetVolumeTexture()], fullscreen, Color.White);

            try
            {
                // SetMetalTextures throws IndexOutOfRangeException once the rounded metalfactor
                // reaches 1000 or more. The catch then shows 999.
                SetMetalTextures();
            }
            catch (IndexOutOfRangeException)
            {
                currentMetalTexture[2] = 9;
                currentMetalTexture[1] = 9;
                currentMetalTexture[0] = 9;
            }

            // Hundreds, tens and ones are drawn with the L, M and R sets; with the default 149
            // these are metal1, metal-4 and metal--9.
            spriteBatch.Draw(metalTextureL[currentMetalTexture[2]], fullscreen, Color.White);
            spriteBatch.Draw(metalTextureM[currentMetalTexture[1]], fullscreen, Color.White);
            spriteBatch.Draw(metalTextureR[currentMetalTexture[0]], fullscreen, Color.White);

            // The pitch dial frame counts 5-unit steps away from 50; the plus or minus overlay
            // shows the direction when pitch is off centre.
            spriteBatch.Draw(pitchTexture[GetPitchTexture()], fullscreen, Color.White);
            if (pitch != pitch_default)
            {
                if (IsPitchPositive())
                {
                    spriteBatch.Draw(pitchPositive, fullscreen, Color.White);
                }
                else
                {
                    spriteBatch.Draw(pitchNegative, fullscreen, Color.White);
                }
            }

            // activeDistortion stays within 0 to 3, so this always hits a loaded effect texture.
            spriteBatch.Draw(effectTexture[activeDistortion], fullscreen, Color.White);

            if (activeNote != 99) // "== null" hat in c# nicht funktioniert
                spriteBatch.Draw(noteTexture[activeNote], fullscreen, Color.White);

            if (effectLocked == true)
            {
                spriteBatch.Draw(effectLock, fullscreen, Color.White);
            }

            // Blue falls and red rises as pitch grows: at 50 both are 125, and at 80 blue is 50
            // while red is 200.
            miniLogoColor.B = (byte)((1 - pitch / pitchPan_max) * 250);
            miniLogoColor.R = (byte)(pitch * 2.5);
            // Green is full at neutral pitch and otherwise follows the smaller channel. At 80 it
            // takes blue's 50, and at 20 it takes red's 50.
            if (pitch == pitch_default)
            {
                miniLogoColor.G = 255;
            }
            else if (pitch > pitch_default)
            {
                miniLogoColor.G = (byte)((1 - pitch / pitchPan_max) * 250);
            }
            else if (pitch < pitch_default)
            {
                miniLogoColor.G = (byte)(pitch * 2.5);
            }
            // The tint's alpha follows logo2Alpha, so the logo fades in and snaps back every 32
            // updates.
            miniLogoColor.A = logo2Alpha;
            spriteBatch.Draw(miniLogo, fullscreen, miniLogoColor);


            // In trial mode an extra overlay is drawn last, on top of everything else in the
            // batch.
            if (Guide.IsTrialMode == true)
            {
                spriteBatch.Draw(trialGameplay, fullscreen, Color.White);
            }

            spriteBatch.End();
            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
        }


        /// <summary>
        /// PC Input für ein Cue.
        /// </summary>
        private void HandleCue_PCInput(KeyboardState xkeyboardState, GameTime xgameTime)
        {
            if (xkeyboardState.IsKeyDown(Keys.U))
            {
                bSinglestring = true;
            }
            else
            {
                bSinglestring = false;
            }

            if (xkeyboardState.IsKeyDown(Keys.I))
            {
                bUpTechnique = true;

            }
            else
            {
                bUpTechnique = false;
            }

            if (xkeyboardState.IsKeyDown(Keys.O))
            {
                bLeftTechnique = true;
            }
            else
            {
                bLeftTechnique = false;
            }

            if (xkeyboardState.IsKeyDown(Keys.P))
            {
                bAlternateSound = true;
            }
            else
            {
                bAlternateSound = false;
            }
            // Uses the same technique selection as the gamepad path, from the flags just set.
            int xsoundToPlay = GetTechnique();
            bool xSingleString = IsSingleString(xsoundToPlay);

        }

        #region GPGuitar S1 Input
        /// <summary>
        /// Übersetzt den GamepadInput in Cuabespielungsbedingungen.
        /// </summary>
        /// <param name="xgamepadState"></param>
        /// <param name="xgameTime"></param>
        private void HandleGPGuitarInput_S1(ref GamePadState xgamepadState, GameTime xgameTime)
        {
            // DPad down steps the effect back and wraps from 0 to 3; this is ignored while effects
            // are locked.
            if (xgamepadState.IsButtonDown(Buttons.DPadDown) && effectLocked == false)
            {
                // The switch happens only when more than 40 ms have passed since the last held
                // frame. d_LastUpdate is refreshed on every held frame, so holding the button
                // steps once per press rather than once per frame.
                if (xgameTime.TotalRealTime.TotalMilliseconds - d_LastUpdate > d_distortion_toggle_delay)
                {

                    if (activeDistortion == 0)
                    {
                        activeDistortion = maxDistortionVersions - 1;
                    }
                    else
                    {
                        activeDistortion = activeDistortion - 1;
                    }
                }
                d_LastUpdate = xgameTime.TotalRealTime.TotalMilliseconds;
            }
            else if (xgamepadState.IsButtonDown(Buttons.DPadUp) && effectLocked == false)
            {
                if (xgameTime.TotalRealTime.TotalMilliseconds - d_LastUpdate > d_distortion_toggle_delay)
                {

                    if (activeDistortion == maxDistortionVersions - 1)
                    {
                        activeDistortion = 0;
                    }
                    else
                    {
                        activeDistortion = activeDistortion + 1;
                    }
                }
                d_LastUpdate = xgameTime.TotalRealTime.TotalMilliseconds;
            }


            // These flags follow the held buttons each frame and feed GetTechnique: DPad right
            // selects single string, DPad left the left technique and the right trigger the
            // alternate sound.
            if (xgamepadState.IsButtonDown(Buttons.DPadRight))
            {
                bSinglestring = true;
            }
            else
            {
                bSinglestring = false;
            }

            if (xgamepadState.IsButtonDown(Buttons.DPadLeft))
            {
                bLeftTechnique = true;
            }
            else
            {
                bLeftTechnique = false;
            }

            if (xgamepadState.IsButtonDown(Buttons.RightTrigger))
            {
                bAlternateSound = true;
            }
            else
            {
                bAlternateSound = false;
            }

            // Horizontal right-stick motion counts only while the vertical axis stays within ±0.3,
            // so a diagonal push does not also change reverb send.
            if (xgamepadState.IsButtonDown(Buttons.RightThumbstickRight))
            {
                if (xgamepadState.ThumbSticks.Right.Y < 0.3 && xgamepadState.ThumbSticks.Right.Y > -0.3)
                {
                    if (metalfactor < metalfactor_max)
                    {
                        // RightThumbstickRight reports a positive X, so this line raises
                        // metalfactor towards the max it checks, and the Left branch lowers it.
                        // The limit is tested only before the change, so a value can step past
                        // min or max by up to metalfactor_GPdelta (3) for one frame before it is
                        // clamped.
                        metalfactor += xgamepadState.ThumbSticks.Right.X * metalfactor_GPdelta;
                    }
                    else
                    {
                        metalfactor = metalfactor_max;
                    }
                }
            }

            // The left push lowers metalfactor by |X| times 3 per frame, with the same bound
            // behaviour as the right push.
            if (xgamepadState.IsButtonDown(Buttons.RightThumbstickLeft))
            {
                if (xgamepadState.ThumbSticks.Right.Y < 0.3 && xgamepadState.ThumbSticks.Right.Y > -0.3)
                {
                    if (metalfactor > metalfactor_min)
                    {
                        metalfactor -= -xgamepadState.ThumbSticks.Right.X * metalfactor_GPdelta;
                    }
                    else
                    {
                        metalfactor = metalfactor_min;
                    }
                }
            }

            // Clicking the right stick alone resets metalfactor to 149; clicking both sticks is
            // kept for the lock toggle below.
            if (xgamepadState.IsButtonDown(Buttons.RightStick) && !xgamepadState.IsButtonDown(Buttons.LeftStick))
            {
                metalfactor = metalfactor_default;
            }

            // The left stick's horizontal axis moves pitch by up to 1 per frame, only while the
            // vertical axis stays within ±0.3. The bound is checked before each step, so pitch may
            // overshoot 0 or 100 by under 1.
            if (xgamepadState.IsButtonDown(Buttons.LeftThumbstickLeft))
            {
                if (xgamepadState.ThumbSticks.Left.Y < 0.3 && xgamepadState.ThumbSticks.Left.Y > -0.3)
                {
                    if (pitch > pitchPan_min)
                    {
                        pitch -= -xgamepadState.ThumbSticks.Left.X * vpp_delta;
                    }
                    else
                    {
                        pitch = pitchPan_min;
                    }
                }
            }

            if (xgamepadState.IsButtonDown(Buttons.LeftThumbstickRight))
            {

                if (xgamepadState.ThumbSticks.Left.Y < 0.3 && xgamepadState.ThumbSticks.Left.Y > -0.3)
                {
                    if (pitch < pitchPan_max)
                    {
                        pitch += xgamepadState.ThumbSticks.Left.X * vpp_delta;
                    }
                    else
                    {
                        pitch = pitchPan_max;
                    }
                }
            }

            // Clicking the left stick alone resets pitch to the neutral 50.
            if (xgamepadState.IsButtonDown(Buttons.LeftStick) && !xgamepadState.IsButtonDown(Buttons.RightStick))
            {
                pitch = pitch_default;
            }

            // The left stick's vertical axis moves volume by up to 1 per frame, only while the
            // horizontal axis stays within ±0.3.
            if (xgamepadState.IsButtonDown(Buttons.LeftThumbstickUp))
            {
                if (xgamepadState.ThumbSticks.Left.X < 0.3 && xgamepadState.ThumbSticks.Left.X > -0.3)
                {
                    if (vol < vol_max)
                    {
                        vol += xgamepadState.ThumbSticks.Left.Y * vpp_delta;
                    }
                    else
                    {
                        vol = vol_max;
                    }
                }

            }

            if (xgamepadState.IsButtonDown(Buttons.LeftThumbstickDown))
            {
                if (xgamepadState.ThumbSticks.Left.X < 0.3 && xgamepadState.ThumbSticks.Left.X > -0.3)
                {
                    if (vol > vol_min)
                    {
                        vol -= -xgamepadState.ThumbSticks.Left.Y * vpp_delta;
                    }
                    else
                    {
                        vol = vol_min;
                    }
                }
            }

            // The right stick's vertical axis moves reverbSend by up to 2 per frame, only while
            // the horizontal axis stays within ±0.3.
            if (xgamepadState.IsButtonDown(Buttons.RightThumbstickUp))
            {
                if (xgamepadState.ThumbSticks.Right.X < 0.3 && xgamepadState.ThumbSticks.Right.X > -0.3)
                {
                    if (reverbSend < reverb_max)
                    {
                        reverbSend += xgamepadState.ThumbSticks.Right.Y * reverb_delta;
                    }
                    else
                    {
                        reverbSend = reverb_max;
                    }
                }


            }

            if (xgamepadState.IsButtonDown(Buttons.RightThumbstickDown))
            {
                if (xgamepadState.ThumbSticks.Right.X < 0.3 && xgamepadState.ThumbSticks.Right.X > -0.3)
                {
                    if (reverbSend > reverb_min)
                    {
                        reverbSend -= -xgamepadState.ThumbSticks.Right.Y * reverb_delta;
                    }
                    else
                    {
                        reverbSend = reverb_min;
                    }
                }

            }

            // Clicking both sticks toggles the effect lock, debounced like the DPad and through
            // the same d_LastUpdate timestamp.
            if (xgamepadState.IsButtonDown(Buttons.RightStick) && xgamepadState.IsButtonDown(Buttons.LeftStick))
            {
                if (xgameTime.TotalRealTime.TotalMilliseconds - d_LastUpdate > d_distortion_toggle_delay)
                {
                    effectLocked = !effectLocked;
                }
                d_LastUpdate = xgameTime.TotalRealTime.TotalMilliseconds;
            }


            #region Distortion Sounds

            // Picks the technique column from the held flags. Trial mode then narrows the choice
            // to column 3 when the alternate sound is held and to column 0 otherwise.
            int xsoundToPlay = GetTechnique();
            if (Guide.IsTrialMode && bAlternateSound)
            {
                xsoundToPlay = 3;
            }
            if (Guide.IsTrialMode && !bAlternateSound)
            {
                xsoundToPlay = 0;
            }

            // Passed to PlayCue along with the cue.
            bool xSingleString = IsSingleString(xsoundToPlay);
            // Each held note button calls PlayCue every frame, so a held button retriggers its
            // chord each time metalfactor milliseconds have passed.
            if (xgamepadState.IsButtonDown(Buttons.A))//A
            {
                // After one PlayCue starts a cue, lastplayedguitar equals the current time, so
                // later buttons in the same frame fail the gap check. Only the first held button
                // in this order sounds, while activeNote ends at the last one.
                PlayCue(ref CueA[this.activeDistortion][xsoundToPlay], xgameTime, xSingleString, enum_Notes.A);
                activeNote = 0;
            }
            if (xgamepadState.IsButtonDown(Buttons.B))//B
            {
                PlayCue(ref CueB[this.activeDistortion][xsoundToPlay], xgameTime, xSingleString, enum_Notes.B);
                activeNote = 1;
            }
            if (xgamepadState.IsButtonDown(Buttons.X))//C
            {
                PlayCue(ref CueC[this.activeDistortion][xsoundToPlay], xgameTime, xSingleString, enum_Notes.C);
                activeNote = 2;
            }
            if (xgamepadState.IsButtonDown(Buttons.Y))//D
            {
                PlayCue(ref CueD[this.activeDistortion][xsoundToPlay], xgameTime, xSingleString, enum_Notes.D);
                activeNote = 3;
            }
            if (xgamepadState.IsButtonDown(Buttons.LeftShoulder))//E
            {
                PlayCue(ref CueE[this.activeDistortion][xsoundToPlay], xgameTime, xSingleString, enum_Notes.E);
                activeNote = 4;
            }
            if (xgamepadState.IsButtonDown(Buttons.RightShoulder))//F
            {
                PlayCue(ref CueF[this.activeDistortion][xsoundToPlay], xgameTime, xSingleString, enum_Notes.F);
                activeNote = 5;
            }

            if (xgamepadState.IsButtonDown(Buttons.LeftTrigger))//G
            {
                PlayCue(ref CueG[this.activeDistortion][xsoundToPlay], xgameTime, xSingleString, enum_Notes.G);
                activeNote = 6;
            }

            // Back silences every cue in the ring at once.
            if (xgamepadState.IsButtonDown(Buttons.Back))
            {
                StopAllCues();
            }

            #endregion

        }

        /// <summary>
        /// Different way to sync the melodic buffer with the metalfactor
        /// </summary>
        /// <param name="xGameTime"></param>
        private void StopCuesWithMetalFactor(GameTime xGameTime)
        {
            // Stops all cues once more than metalfactor milliseconds have passed since the last
            // guitar cue started.
            if (xGameTime.TotalRealTime.TotalMilliseconds - lastplayedguitar > metalfactor)
            {
                StopAllCues();
            }
        }

        #endregion

        /// <summary>
        /// Abspielung eines Sounds.
        /// </summary>
        /// <param name="xCue"></param>
        private void PlayCue(ref Cue xCue, GameTime xGameTime, bool xSingleString, enum_Notes _note)
        {
            // wenn das Cue existiert
            if (xCue != null)
            {
                // Enforces the note gap: with the default 149 a new cue starts only if more than
                // 149 ms have passed, so at most about six or seven per second. With a gap of 0,
                // two calls in the same frame still fail, because the test is strictly greater.
                if (xGameTime.TotalRealTime.TotalMilliseconds - lastplayedguitar > metalfactor)
                {
                    // Only one guitar cue is heard at a time, since every tracked cue is stopped
                    // before the new one starts.
                    StopAllCues();
                    // An XACT cue plays only once, so a fresh instance is fetched by name and
                    // written back through ref into the grid slot.
                    xCue = CAudioManager.Get().GetSoundBank().GetCue(xCue.Name);
                    xCue.Play();

                    lastplayedguitar = xGameTime.TotalRealTime.TotalMilliseconds;
                    // Records the cue in the ring at the static counter, overwriting whatever
                    // older cue held that slot.
                    playingCues[GameplayScreen.counter] = xCue;
                    noteStack.Push(_note);
                    stackPlayed = false;
                    
                    // If this limit is raised to 15 or more, counter reaches max_CuesPlaying and
                    // the write above throws IndexOutOfRangeException.
                    if (counter == 14) // then reset the counter
                    {
                        counter = 0;
                    }
                    else
                        counter++;


                }

            }
        }

        /// <summary>
        /// Stoppt alle Sounds.
        /// </summary>
        private void StopAllCues()
        {
            // Walks all 15 slots, skipping empty ones and any cue that is already disposed.
            for (int i = 0; i < playingCues.Length; i++)
            {
                if (playingCues[i] != null)
                {
                    if (playingCues[i].IsStopped == false && playingCues[i].IsDisposed == false)
                    {
                        // Stopping AsAuthored lets the cue end the way the sound bank defines it,
                        // instead of cutting it off at once.
                        playingCues[i].Stop(AudioStopOptions.AsAuthored);
                    }
                    // Only a cue that already reports stopped is disposed; one that has not
                    // stopped yet is checked again on a later call.
                    if (playingCues[i].IsStopped == true && playingCues[i].IsDisposed == false)
                    {
                        playingCues[i].Dispose();
                    }

                }
            }
        }

        /// <summary>
        /// Wählt den am Gamepad gesetzten Technique-Index aus
        /// </summary>
        private int GetTechnique()
        {
            // The alternate flag picks columns 3 to 5 instead of 0 to 2, and single string wins
            // over the left technique when both are held. For example, alternate plus single gives
            // 4, "SINGLE_ALT".
            if (bAlternateSound == true)
            {
                if (bSinglestring == true)
                {
                    return 4;
                }
                if (bLeftTechnique == true)
                {
                    return 5;
                }
                else
                    return 3;
            }

            if (bSinglestring == true)
            {
                return 1;
            }

            if (bLeftTechnique == true)
            {
                return 2;
            }
            return 0;
        }

        private bool IsSingleString(int xSoundToPlay)
        {
            // Columns 1 and 4 are the SINGLE and SINGLE_ALT techniques.
            if (xSoundToPlay == 1 || xSoundToPlay == 4)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a rectangular jagged array with every inner array allocated and filled with
        /// default values, null for cues.
        /// </summary>
        private void InitJaggedArray<T>(out T[][] _jaggedArray, int _arraySize1, int _arraySize2)
        {
            _jaggedArray = new T[_arraySize1][];

            for (int i = 0; i < _jaggedArray.Length; i++)
            {

                _jaggedArray[i] = new T[_arraySize2];
            }

        }



        #region Pitch/Volume/Reverb Allocation

        /// <summary>
        /// Returns how many 5-unit bands pitch sits from 50, on either side. For example, 62.3
        /// falls in (60, 65] and gives 3, 45 gives 1, and anything below 5 or above 95 gives 10.
        /// </summary>
        private int GetPitchTexture()
        {
            if (pitch == 50)
            {
                return 0;
            }
            if ((pitch < 50 && pitch >= 45) || (pitch > 50 && pitch <= 55))
            {
                return 1;
            }
            if (((pitch < 45 && pitch >= 40) || (pitch > 55 && pitch <= 60)))
            {
                return 2;
            }
            if ((pitch < 40 && pitch >= 35) || (pitch > 60 && pitch <= 65))
            {
                return 3;
            }
            if ((pitch < 35 && pitch >= 30) || (pitch > 65 && pitch <= 70))
            {
                return 4;
            }
            if ((pitch < 30 && pitch >= 25) || (pitch > 70 && pitch <= 75))
            {
                return 5;
            }
            if ((pitch < 25 && pitch >= 20) || (pitch > 75 && pitch <= 80))
            {
                return 6;
            }
            if ((pitch < 20 && pitch >= 15) || (pitch > 80 && pitch <= 85))
            {
                return 7;
            }
            if ((pitch < 15 && pitch >= 10) || (pitch > 85 && pitch <= 90))
            {
                return 8;
            }
            if ((pitch < 10 && pitch >= 5) || (pitch > 90 && pitch <= 95))
            {
                return 9;
            }
            if (pitch > 95 || pitch < 5)
            {
                return 10;
            }
            return 0;
        }

        private bool IsPitchPositive()
        {

            // Strictly above 50 counts as positive; Draw calls this only when pitch differs from
            // 50, so false there means below 50.
            if (pitch > pitch_default)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The ends map exactly: 0 gives frame 0 and 100 gives frame 10. Any other value gets one
        /// more than the highest i from 0 to 8 with vol above 10·i.
        /// </summary>
        private int GetVolumeTexture()
        {
            int retVal = 0;

            if (vol == vol_min)
            {
                return 0;
            }
            if (vol == vol_max)
            {
                return 10;
            }
            // For example, vol 35 passes i up to 3 and returns 4, vol 95 stops at i 8 and returns
            // 9, and a small overshoot below 0 matches nothing and returns 1.
            for (int i = 0; i < 9; i++)
            {
                if (vol > 10 * i)
                    retVal = i;
            }

            return retVal + 1;
        }


        private void SetMetalTextures()
        {
            // Convert.ToInt32 rounds to the nearest integer, with halves going to even, so 149.4
            // becomes 149 and 999.5 becomes 1000.
            int _metalfactor = System.Convert.ToInt32(metalfactor);

            if (metalfactor == metalfactor_min)
            {
                currentMetalTexture[2] = 0;
                currentMetalTexture[1] = 0;
                currentMetalTexture[0] = 0;
            }

            // The upper end shows 999.
            if (metalfactor == metalfactor_max)
            {
                currentMetalTexture[2] = 9;
                currentMetalTexture[1] = 9;
                currentMetalTexture[0] = 9;
            }

            // The default 149 shows hundreds 0, tens 9, ones 9 at this step, before the digit
            // split below runs.
            if (metalfactor == metalfactor_default)
            {
                currentMetalTexture[2] = 0;
                currentMetalTexture[1] = 9;
                currentMetalTexture[0] = 9;
            }

            int i = 0;
            // Keeps the rounded value, because the loop consumes _metalfactor; a value at or below
            // 0 skips the loop, and all digits become 0 below.
            int tempI = _metalfactor;

            // The loop splits the value into decimal digits: index 0 is ones, 1 tens, 2 hundreds.
            // Example: 149 gives [9,4,1]. A value of 1000 or more writes index 3 and throws; Draw
            // catches that and shows 999. Digits for positions the loop does not reach keep their
            // old values, so they are reset below.
            while (_metalfactor > 0)
            {

                currentMetalTexture[i] = _metalfactor % 10;
                _metalfactor = _metalfactor / 10;
                i++;
            }

            // Below 100 the loop never writes the hundreds digit, below 10 the tens digit, and
            // below 1 the ones digit, so each is forced to 0 here.
            if (tempI < 100)
            {
                // For example, 42 yields ones 2 and tens 4 from the loop, and the hundreds digit
                // is cleared here.
                currentMetalTexture[2] = 0;
            }
            if (tempI < 10)
            {
                currentMetalTexture[1] = 0;
            }
            if (tempI < 1)
            {
                currentMetalTexture[0] = 0;
            }
        }

        #endregion
        #endregion
    }
}
