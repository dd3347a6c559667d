/*
 * Drives the game through a shared test harness and checks its menus: which screens open at start,
 * how keyboard and gamepad input move and confirm the main menu selection, how the screen manager
 * sets screen states when screens stack, and how the reverb options, controls and credits screens
 * react. Most tests begin with StartAtMainMenu or StartGame and then send input through Press or
 * Give. Private fields are read and set by name, so renaming them breaks these tests.
 */
using System.Linq;
using GuitarGodsV1._0.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static GameHarness;

public class MenuTests
{
    [Fact]
    public void Start_OpensBackgroundAndMainMenu_MovesSelects_AndEscapeEndsTheGame()
    {
        Assert.Equal(new[] { "BackgroundScreen", "MainMenuScreen" }, InitialScreens);

        StartAtMainMenu();
        // Down from the first entry lands on the reverb options entry, and Space confirms as Enter
        // does elsewhere.
        Press(Keys.Down);
        Press(Keys.Space);
        Assert.IsType<CReverbOptionsScreen>(Top);

        StartAtMainMenu();
        // The gamepad takes the same path: D-pad down moves the selection and A confirms it.
        Give(Pad(Buttons.DPadDown));
        Give(Pad(Buttons.A));
        Assert.IsType<CReverbOptionsScreen>(Top);

        StartAtMainMenu();
        // Exited is cleared first so that a value left over from an earlier run cannot make the
        // assertion pass.
        Exited = false;
        Press(Keys.Escape);
        RunFrames(1);
        Assert.True(Exited);
    }

    [Fact]
    public void MainMenu_SelectionWrapsFromTheFirstEntryToExit()
    {
        StartAtMainMenu();
        Exited = false;
        // Up on the first entry wraps to the last entry, Exit, so Enter ends the game.
        Press(Keys.Up);
        Press(Keys.Enter);
        RunFrames(1);
        Assert.True(Exited);
    }

    [Fact]
    public void ScreenManager_HidesCoveredScreens_KeepsScreensUnderAPopupShown_AndFocusesTheTopmost()
    {
        StartAtMainMenu();
        Press(Keys.Down);
        Press(Keys.Enter);
        // The test waits for the opening transition to finish. The full-screen menu below is then
        // Hidden, while the background at index 0 stays Active.
        RunUntil(() => Top.ScreenState == ScreenState.Active);
        Assert.Equal(ScreenState.Hidden, Screens.GetScreens()[1].ScreenState);
        Assert.Equal(ScreenState.Active, Screens.GetScreens()[0].ScreenState);

        GameplayScreen game = StartGame();
        Press(Keys.Escape);
        // The pause popup leaves the game Active but not focused, and only the topmost screen has
        // focus.
        RunFrames(2);
        Assert.Equal(ScreenState.Active, game.ScreenState);
        Assert.False(game.IsActive);
        Assert.True(Top.IsActive);
    }

    [Fact]
    public void ReverbOptions_DecayTimeFollowsTheRightStick_XSetsFifty_AndBackReturns()
    {
        StartAtMainMenu();
        Press(Keys.Down);
        Press(Keys.Enter);
        CReverbOptionsScreen reverb = (CReverbOptionsScreen)Top;
        // The menu currently has 23 entries, so adding or removing an entry changes this count.
        Assert.Equal(23, Field<System.Collections.Generic.IList<MenuEntry>>(reverb, "menuEntries").Count);
        MenuEntry decayTime = Field<MenuEntry>(reverb, "DecayTime");

        Give(Pad(Buttons.DPadDown));
        // Decay time starts at 0 here, so one upward push of the right stick gives 1, and the
        // entry text follows the field.
        Give(Pad(Buttons.None, rightStick: new Vector2(0, 1)));
        Assert.Equal(1, Field<int>(reverb, "i_DecayTime"));
        Assert.Equal("Decay Time: 1", decayTime.Text);

        // X jumps straight to 50, and a downward push then steps down by one to 49.
        Give(Pad(Buttons.X));
        Assert.Equal("Decay Time: 50", decayTime.Text);

        Give(Pad(Buttons.None, rightStick: new Vector2(0, -1)));
        Assert.Equal("Decay Time: 49", decayTime.Text);

        Press(Keys.Escape);
        RunUntil(() => Top is MainMenuScreen && Top.ScreenState == ScreenState.Active);
    }

    [Fact]
    public void ReverbOptions_DecayTimeStaysWithinZeroToHundred_AndIgnoresADiagonalPush()
    {
        StartAtMainMenu();
        Press(Keys.Down);
        Press(Keys.Enter);
        CReverbOptionsScreen reverb = (CReverbOptionsScreen)Top;
        Give(Pad(Buttons.DPadDown));

        Give(Pad(Buttons.None, rightStick: new Vector2(0, -1)));
        Assert.Equal(0, Field<int>(reverb, "i_DecayTime"));

        // The field is set directly to the upper bound so the test can check that an upward push
        // stays at 100.
        SetField(reverb, "i_DecayTime", 100);
        Give(Pad(Buttons.None, rightStick: new Vector2(0, 1)));
        Assert.Equal(100, Field<int>(reverb, "i_DecayTime"));

        SetField(reverb, "i_DecayTime", 50);
        // An x component of 0.5 makes the push diagonal, and the value stays at 50.
        Give(Pad(Buttons.None, rightStick: new Vector2(0.5f, 1)));
        Assert.Equal(50, Field<int>(reverb, "i_DecayTime"));
    }

    [Fact]
    public void Controls_ShowsPulsingShadows_AndSelectGoesBack()
    {
        OpenPauseMenuEntry(2);
        ControlsMenuScreen controls = Assert.IsType<ControlsMenuScreen>(Top);
        RunFrames(2);
        // The colour is sampled two frames in and again one frame later, and the two values must
        // differ.
        Color left = Field<Color>(controls, "leftColor");
        RunFrames(1);
        Assert.NotEqual(left, Field<Color>(controls, "leftColor"));

        Press(Keys.Enter);
        RunUntil(() => Top is PauseMenuScreen);
    }

    [Fact]
    public void Credits_ShowsAndCancelGoesBack()
    {
        OpenPauseMenuEntry(3);
        Assert.IsType<CreditsMenuScreen>(Top);
        RunFrames(2);

        Give(Pad(Buttons.B));
        RunUntil(() => Top is PauseMenuScreen);
    }

    /// <summary>
    /// Pauses the game and selects an entry of the pause menu: buy, resume, controls, credits, quit.
    /// </summary>
    internal static void OpenPauseMenuEntry(int entry)
    {
        StartGame();
        Press(Keys.Escape);
        Assert.IsType<PauseMenuScreen>(Top);
        RunFrames(1);
        // Down presses count from the first entry, so 2 reaches controls and 3 reaches credits.
        for (int i = 0; i < entry; i++)
            Press(Keys.Down);
        Press(Keys.Enter);
    }
}
