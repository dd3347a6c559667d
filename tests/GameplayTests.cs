/*
 * Exercises the gameplay screen on the one shared game. Most tests reach it through StartGame,
 * then give its HandleInput gamepad states with Give, each stamped with a game time. Reflection
 * reads private fields to see which cues sound and what the dials hold. The times grow from call
 * to call, because the repeat and wait rules compare each input with earlier ones. Some tests also
 * run frames, so that screens transition or per-frame work happens before a check.
 */
using System.Linq;
using GuitarGodsV1._0.AudioManager;
using GuitarGodsV1._0.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static GameHarness;

public class GameplayTests
{
    /// <summary>
    /// These are the fields that hold each chord's cue table, in order from A to G. A's place here,
    /// 0, and G's, 6, match the activeNote values the tests expect for them.
    /// </summary>
    static readonly string[] Chords = { "CueA", "CueB", "CueC", "CueD", "CueE", "CueF", "CueG" };

    /// <summary>
    /// Returns the names of the cues in playingCues that are still live and sounding. Empty slots
    /// and cues that are disposed or stopped are left out, so a stopped chord drops from the
    /// result.
    /// </summary>
    static string[] PlayingCues(GameplayScreen game)
    {
        return Field<Cue[]>(game, "playingCues")
            .Where(cue => cue != null && !cue.IsDisposed && cue.IsPlaying)
            .Select(cue => cue.Name).ToArray();
    }

    /// <summary>
    /// Reads a global variable from the shared audio engine. This is how the tests see that a dial
    /// value has reached the sound.
    /// </summary>
    static float EngineVariable(string name)
    {
        return CAudioManager.Get().GetAudioEngine().GetGlobalVariable(name);
    }

    [Fact]
    public void Play_GoesThroughTheLoadingScreen_AndLoadsAll168Cues()
    {
        StartAtMainMenu();
        // StartAtMainMenu builds a fresh menu with its selection at 0, so Enter picks Play Game.
        Press(Keys.Enter);
        RunUntil(() => Top is LoadingScreen);
        RunUntil(() => Top is GameplayScreen && Top.ScreenState == ScreenState.Active);
        GameplayScreen game = (GameplayScreen)Top;
        // Only the game screen is left, because the loading screen exited all the others, the
        // background included, and then removed itself.
        Assert.Equal(new[] { "GameplayScreen" }, ScreenNames);
        // Press puts the key in player one's keyboard slot. That index passes through
        // LoadingScreen.Load to become the game's controlling player.
        Assert.Equal(PlayerIndex.One, game.ControllingPlayer);

        // Flattens the seven chord tables, taking the first six cues of each row, and expects 168
        // different cue names among them.
        string[] cues = Chords.SelectMany(chord => Field<Cue[][]>(game, chord))
                              .SelectMany(row => row.Take(6)).Select(cue => cue.Name).ToArray();
        Assert.Equal(168, cues.Distinct().Count());
        Assert.Contains("G_LEFT_ALT_LUNACY", cues);
        RunFrames(2);
    }

    [Fact]
    public void PlayChords_PlaysOneChordAtATime_ShowsItsNote_AndBackStopsAll()
    {
        GameplayScreen game = StartGame();

        // A on its own plays A's plain powerchord on the clean sound and sets the shown note to 0.
        Give(Pad(Buttons.A), milliseconds: 1000);
        Assert.Equal(new[] { "A_POWERCHORD_CLEAN" }, PlayingCues(game));
        Assert.Equal(0, Field<int>(game, "activeNote"));

        // The two triggers together pick G, and the right trigger adds the alternate form. Exactly
        // one cue sounds afterwards, so the A chord has been stopped.
        Give(Pad(Buttons.LeftTrigger | Buttons.RightTrigger), milliseconds: 1200);
        Assert.Equal(new[] { "G_POWERCHORD_ALT_CLEAN" }, PlayingCues(game));
        Assert.Equal(6, Field<int>(game, "activeNote"));

        Give(Pad(Buttons.Back), milliseconds: 1300);
        Assert.Empty(PlayingCues(game));

        // Thirty more A presses, 200 ms apart, record after each one which slot of playingCues
        // holds A's first cue. Over the last fifteen presses every slot index differs, so new
        // chords take turns through at least fifteen slots instead of reusing one.
        int[] slots = Enumerable.Range(1, 30).Select(i =>
        {
            Give(Pad(Buttons.A), milliseconds: 1300 + 200 * i);
            return System.Array.IndexOf(Field<Cue[]>(game, "playingCues"), Field<Cue[][]>(game, "CueA")[0][0]);
        }).ToArray();
        Assert.Equal(15, slots.Skip(15).Distinct().Count());
    }

    [Fact]
    public void Technique_FollowsTheDPadAndRightTrigger_ButTrialPlaysOnlyPowerchords()
    {
        (Buttons buttons, string full, string trial)[] cases =
        {
            (Buttons.None, "B_POWERCHORD_CLEAN", "B_POWERCHORD_CLEAN"),
            (Buttons.DPadRight, "B_SINGLE_CLEAN", "B_POWERCHORD_CLEAN"),
            (Buttons.DPadLeft, "B_LEFT_CLEAN", "B_POWERCHORD_CLEAN"),
            (Buttons.RightTrigger, "B_POWERCHORD_ALT_CLEAN", "B_POWERCHORD_ALT_CLEAN"),
            (Buttons.RightTrigger | Buttons.DPadRight, "B_SINGLE_ALT_CLEAN", "B_POWERCHORD_ALT_CLEAN"),
            (Buttons.RightTrigger | Buttons.DPadLeft, "B_LEFT_ALT_CLEAN", "B_POWERCHORD_ALT_CLEAN"),
        };
        // Each case adds buttons to B. Right on the d-pad gives the SINGLE cue, left gives the
        // LEFT cue, and the right trigger gives the ALT form. In trial mode only the powerchord
        // and its ALT form sound, so the d-pad is ignored there.
        GameplayScreen game = StartGame();
        // The time starts at 1000 and grows by 200 before each press, so the first press lands at
        // 1200 and each one is 200 ms after the last.
        double time = 1000;
        try
        {
            foreach (bool trial in new[] { true, false })
            {
                // The trial cases run first, then the same cases for the full game.
                Guide.IsTrialMode = trial;
                foreach (var c in cases)
                {
                    Give(Pad(Buttons.B | c.buttons), milliseconds: time += 200);
                    Assert.Equal(new[] { trial ? c.trial : c.full }, PlayingCues(game));
                }
            }
        }
        finally
        {
            // Trial mode is set back to true here, which later tests such as the buy test rely on.
            Guide.IsTrialMode = true;
        }
    }

    [Fact]
    public void HeldChord_RepeatsOnlyAfterMetalfactorMilliseconds()
    {
        GameplayScreen game = StartGame();
        // At 1000 ms, Y plays D's powerchord.
        Give(Pad(Buttons.Y), milliseconds: 1000);
        Cue first = Field<Cue[][]>(game, "CueD")[0][0];

        // Giving Y as both the current and the last state means the button is held, not newly
        // pressed. At 149 ms after the first press the same cue object is still there, so nothing
        // retriggered.
        Give(Pad(Buttons.Y), Pad(Buttons.Y), milliseconds: 1149);
        Assert.Same(first, Field<Cue[][]>(game, "CueD")[0][0]);

        // At 150 ms the held chord plays again through a new cue, and the old cue is disposed, not
        // only stopped.
        Give(Pad(Buttons.Y), Pad(Buttons.Y), milliseconds: 1150);
        Cue second = Field<Cue[][]>(game, "CueD")[0][0];
        Assert.NotSame(first, second);
        Assert.True(second.IsPlaying);
        Assert.True(first.IsDisposed);
    }

    [Fact]
    public void ChangeSound_StepsAndWraps_AndBothSticksLockIt()
    {
        GameplayScreen game = StartGame();
        int[] seen = new int[5];
        // Five d-pad up presses, 100 ms apart, step the sound through 1, 2 and 3, then wrap to 0
        // and go on to 1. That means there are four sounds, numbered 0 to 3.
        for (int i = 0; i < 5; i++)
        {
            Give(Pad(Buttons.DPadUp), milliseconds: 1000 + 100 * i);
            seen[i] = Field<int>(game, "activeDistortion");
        }
        Assert.Equal(new[] { 1, 2, 3, 0, 1 }, seen);

        // Starting from 1, two down presses go to 0 and then wrap back to 3.
        Give(Pad(Buttons.DPadDown), milliseconds: 2000);
        Give(Pad(Buttons.DPadDown), milliseconds: 2100);
        Assert.Equal(3, Field<int>(game, "activeDistortion"));
        // X plays C, and sound 3 gives the LUNACY cue.
        Give(Pad(Buttons.X), milliseconds: 2200);
        Assert.Equal(new[] { "C_POWERCHORD_LUNACY" }, PlayingCues(game));

        // Clicking both sticks together locks the sound, so a d-pad up no longer changes it.
        // Clicking both again unlocks it.
        Give(Pad(Buttons.LeftStick | Buttons.RightStick), milliseconds: 3000);
        Assert.True(Field<bool>(game, "effectLocked"));
        Give(Pad(Buttons.DPadUp), milliseconds: 3100);
        Assert.Equal(3, Field<int>(game, "activeDistortion"));

        Give(Pad(Buttons.LeftStick | Buttons.RightStick), milliseconds: 3200);
        Assert.False(Field<bool>(game, "effectLocked"));
        RunFrames(1);
    }

    [Fact]
    public void ChangeSound_WaitsFortyMillisecondsAfterTheLastInput_SoAHeldPadSwitchesOnce()
    {
        GameplayScreen game = StartGame();
        // Give leaves the last state empty, so each of these inputs looks like a fresh press. The
        // first one switches to 1. The next two come 30 ms after the input before them, inside the
        // 40 ms wait, so they do not count.
        Give(Pad(Buttons.DPadUp), milliseconds: 1000);
        Give(Pad(Buttons.DPadUp), milliseconds: 1030);
        Give(Pad(Buttons.DPadUp), milliseconds: 1060);
        Assert.Equal(1, Field<int>(game, "activeDistortion"));

        // The release at 1080 counts as input too. The press at 1100 comes 20 ms after it and is
        // ignored, while the press at 1200 comes 100 ms after and steps the sound to 2.
        Give(Pad(Buttons.None), milliseconds: 1080);
        Give(Pad(Buttons.DPadUp), milliseconds: 1100);
        Assert.Equal(1, Field<int>(game, "activeDistortion"));
        Give(Pad(Buttons.DPadUp), milliseconds: 1200);
        Assert.Equal(2, Field<int>(game, "activeDistortion"));
    }

    [Fact]
    public void Dials_StayInTheirRanges_ReachTheEngine_AndStickClicksReset()
    {
        GameplayScreen game = StartGame();
        // Four hundred inputs with the left stick fully left and the right stick fully right, then
        // 120 with the left stick down and the right stick up, push every dial to an end of its
        // range.
        for (int i = 0; i < 400; i++)
            Give(Pad(Buttons.None, new Vector2(-1, 0), new Vector2(1, 0)), milliseconds: 1000 + i);
        for (int i = 0; i < 120; i++)
            Give(Pad(Buttons.None, new Vector2(0, -1), new Vector2(0, 1)), milliseconds: 2000 + i);
        // Pitch and volume stop at 0, metalfactor at 999 and the reverb send at 100. The engine
        // variables are read only after a frame has run.
        RunFrames(1);
        Assert.Equal(0f, Field<float>(game, "pitch"));
        Assert.Equal(999f, Field<float>(game, "metalfactor"));
        Assert.Equal(0f, Field<float>(game, "vol"));
        Assert.Equal(100f, Field<float>(game, "reverbSend"));
        Assert.Equal(0f, EngineVariable("gv_Pitch"));
        Assert.Equal(0f, EngineVariable("gv_MusicTrackVolume"));
        Assert.Equal(100f, EngineVariable("gv_ReverbSend"));

        // Thirty full-right pushes of the left stick move pitch from 0 to exactly 30, one step per
        // input. Meanwhile the right stick held left takes metalfactor down to its floor of 0.
        for (int i = 0; i < 400; i++)
            Give(Pad(Buttons.None, new Vector2(i < 30 ? 1 : 0, 0), new Vector2(-1, 0)), milliseconds: 3000 + i);
        RunFrames(1);
        Assert.Equal(30f, Field<float>(game, "pitch"));
        Assert.Equal(30f, EngineVariable("gv_Pitch"));
        Assert.Equal(0f, Field<float>(game, "metalfactor"));

        // Clicking the right stick sets metalfactor to 149, and clicking the left stick puts pitch
        // back at 50.
        Give(Pad(Buttons.RightStick), milliseconds: 3500);
        Assert.Equal(149f, Field<float>(game, "metalfactor"));

        Give(Pad(Buttons.LeftStick), milliseconds: 3600);
        Assert.Equal(50f, Field<float>(game, "pitch"));
    }

    [Fact]
    public void DialPictures_FollowTheirValues()
    {
        GameplayScreen game = StartGame();
        (float pitch, int frame)[] pitches = { (50, 0), (55, 1), (45, 1), (62, 3), (38, 3), (96, 10), (4, 10) };
        // The pitch picture depends on the distance from 50, the same on either side. 55 and 45
        // give frame 1, 62 and 38 give frame 3, and 96 and 4 give frame 10.
        foreach (var p in pitches)
        {
            SetField(game, "pitch", p.pitch);
            Assert.Equal(p.frame, Call<int>(game, "GetPitchTexture"));
        }

        (float vol, int frame)[] volumes = { (0, 0), (5, 1), (35, 4), (95, 9), (100, 10) };
        // Volume frames run from 0 to 10 across values 0 to 100. For example, 5 gives frame 1, 35
        // gives 4 and 95 gives 9.
        foreach (var v in volumes)
        {
            SetField(game, "vol", v.vol);
            Assert.Equal(v.frame, Call<int>(game, "GetVolumeTexture"));
        }

        (float metal, int[] digits)[] metals = { (149, new[] { 9, 4, 1 }), (999, new[] { 9, 9, 9 }), (37, new[] { 7, 3, 0 }) };
        // SetMetalTextures splits metalfactor into digit frames, ones digit first. So 149 gives 9,
        // 4, 1 and 37 gives 7, 3, 0.
        foreach (var m in metals)
        {
            SetField(game, "metalfactor", m.metal);
            Call<object>(game, "SetMetalTextures");
            Assert.Equal(m.digits, Field<int[]>(game, "currentMetalTexture"));
        }

        // After one frame has run, a metalfactor of 1001 still shows as 9, 9, 9.
        SetField(game, "metalfactor", 1001f);
        RunFrames(1);
        Assert.Equal(new[] { 9, 9, 9 }, Field<int[]>(game, "currentMetalTexture"));
    }

    [Fact]
    public void Pause_ByEscapeStartOrUnplugging_ResumesAndQuitsToTheMainMenu()
    {
        GameplayScreen game = StartGame();
        // Escape pauses the game with a popup, so the game screen stays underneath. Escape on the
        // pause menu cancels it and play resumes.
        Press(Keys.Escape);
        PauseMenuScreen pause = Assert.IsType<PauseMenuScreen>(Top);
        Assert.True(pause.IsPopup);
        RunFrames(1);
        Press(Keys.Escape);
        RunUntil(() => Top == game);

        // Start pauses the game as well. The second entry, reached with one down press, also
        // resumes.
        Give(Pad(Buttons.Start));
        Assert.IsType<PauseMenuScreen>(Top);
        RunFrames(1);
        Press(Keys.Down);
        Press(Keys.Enter);
        RunUntil(() => Top == game);

        // A default GamePadState reads as not connected, while Give marks the pad as connected
        // before. The test expects this unplugging to pause the game too.
        Give(new GamePadState());
        Assert.IsType<PauseMenuScreen>(Top);
        RunFrames(1);
        // Four down presses reach the fifth and last entry. It quits through the loading screen
        // back to the background and the main menu, and the game's cues are disposed on the way.
        for (int i = 0; i < 4; i++)
            Press(Keys.Down);
        Press(Keys.Enter);
        RunUntil(() => Top is LoadingScreen);
        RunUntil(() => ScreenNames.SequenceEqual(new[] { "BackgroundScreen", "MainMenuScreen" }));
        Assert.True(Field<Cue[][]>(game, "CueA")[0][0].IsDisposed);
    }

    [Fact]
    public void Buy_InTrialMode_IsRefused_AndTheGameStaysInTrial()
    {
        StartGame();
        Press(Keys.Escape);
        PauseMenuScreen pause = (PauseMenuScreen)Top;
        // The pause menu holds five entries, and Enter picks the first, since the selection starts
        // at 0. Guide.ShowMarketplace refuses by throwing GamerPrivilegeException. The test
        // expects the game to stay in trial mode and the pause menu to stay on top.
        Assert.Equal(5, Field<System.Collections.Generic.IList<MenuEntry>>(pause, "menuEntries").Count);
        RunFrames(1);

        Press(Keys.Enter);
        Assert.True(Guide.IsTrialMode);
        Assert.Same(pause, Top);
    }
}
