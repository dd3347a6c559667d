using System;
using System.Linq;
using System.Reflection;
using GuitarGodsV1._0;
using GuitarGodsV1._0.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// MonoGame holds one Game (and its OpenAL device) per process, so every test shares one Game1,
/// stepped frame by frame. Input is given to the topmost screen as the ScreenManager gives it.
/// </summary>
static class GameHarness
{
    public static readonly Game1 Game = new Game1();
    public static readonly string[] InitialScreens;
    public static bool Exited;

    static GameHarness()
    {
        Game.Exiting += (sender, e) => Exited = true;
        Game.RunOneFrame();
        InitialScreens = Screens.GetScreens().Select(s => s.GetType().Name).ToArray();
    }

    public static ScreenManager Screens => Game.Components.OfType<ScreenManager>().Single();

    public static GameScreen Top => Screens.GetScreens().Last();

    public static string[] ScreenNames => Screens.GetScreens().Select(s => s.GetType().Name).ToArray();

    /// <summary>
    /// Puts the screens back as Game1 starts them: the background and the main menu.
    /// </summary>
    public static MainMenuScreen StartAtMainMenu()
    {
        foreach (GameScreen screen in Screens.GetScreens())
            Screens.RemoveScreen(screen);
        Screens.AddScreen(new BackgroundScreen(), null);
        Screens.AddScreen(new MainMenuScreen(), null);
        RunUntil(() => Top.ScreenState == ScreenState.Active);
        return (MainMenuScreen)Top;
    }

    /// <summary>
    /// Main menu "Play Game", then frames until the loading screen has handed over to the game.
    /// </summary>
    public static GameplayScreen StartGame()
    {
        StartAtMainMenu();
        Press(Keys.Enter);
        RunUntil(() => Top is GameplayScreen && Top.ScreenState == ScreenState.Active);
        return (GameplayScreen)Top;
    }

    public static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
            Game.RunOneFrame();
    }

    public static void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 600 && !done(); i++)
            Game.RunOneFrame();
        Assert.True(done(), "screens: " + string.Join(", ", ScreenNames));
    }

    /// <summary>
    /// One new key press for player one, given to the topmost screen.
    /// </summary>
    public static void Press(params Keys[] keys)
    {
        InputState input = new InputState();
        input.CurrentKeyboardStates[0] = new KeyboardState(keys);
        Top.HandleInput(input, new GameTime());
    }

    public static GamePadState Pad(Buttons buttons, Vector2 leftStick = default, Vector2 rightStick = default)
    {
        return new GamePadState(new GamePadThumbSticks(leftStick, rightStick), new GamePadTriggers(),
                                new GamePadButtons(buttons), new GamePadDPad());
    }

    /// <summary>
    /// Gives the topmost screen player one's gamepad state, after the one before, at a game time.
    /// </summary>
    public static void Give(GamePadState current, GamePadState last = default, double milliseconds = 0)
    {
        InputState input = new InputState();
        input.CurrentGamePadStates[0] = current;
        input.LastGamePadStates[0] = last;
        input.GamePadWasConnected[0] = true;
        Top.HandleInput(input, new GameTime(TimeSpan.FromMilliseconds(milliseconds), TimeSpan.FromMilliseconds(16)));
    }

    /// <summary>
    /// Reads a private field of one of the game's classes.
    /// </summary>
    public static T Field<T>(object owner, string name)
    {
        return (T)FieldInfo(owner, name).GetValue(owner);
    }

    public static void SetField(object owner, string name, object value)
    {
        FieldInfo(owner, name).SetValue(owner, value);
    }

    static FieldInfo FieldInfo(object owner, string name)
    {
        for (Type type = owner.GetType(); ; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null)
                return field;
        }
    }

    public static T Call<T>(object owner, string name)
    {
        return (T)owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, null);
    }
}
