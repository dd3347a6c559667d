/*
 * Shows a Back entry followed by 22 reverb value entries, each labelled with its name and an
 * integer that starts at zero. HandleInput stores the controlling player's gamepad state before
 * the base menu runs. The DecayTime entry's Highlighted handler uses that state to step
 * i_DecayTime up or down with the right stick, clamped to m_Min and m_Max, or to reset it with X.
 * After each change SetMenuEntryText rebuilds every label from the integer fields, so those fields
 * alone decide the shown values.
 */
namespace GuitarGodsV1._0.Screens
{
  using System;
  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Audio;
  using Microsoft.Xna.Framework.Content;
  using Microsoft.Xna.Framework.GamerServices;
  using Microsoft.Xna.Framework.Graphics;
  using Microsoft.Xna.Framework.Input;
  using Microsoft.Xna.Framework.Media;

  /// <summary>
  /// Menu screen listing the reverb settings,
  /// letting the player adjust them with the gamepad.
  /// </summary>
  class CReverbOptionsScreen : MenuScreen
  {
    MenuEntry m_backMenuEntry; // back menu entry to go back to previous screen
    MenuEntry DecayTime;
    MenuEntry Density;
    MenuEntry EarlyDiffusion;
    MenuEntry HighEQCutoff;
    MenuEntry HighEQGain;
    MenuEntry LateDiffusion;
    MenuEntry LateEQCutoff;
    MenuEntry LateEQGain;
    MenuEntry PositionLeft;
    MenuEntry PositionLeftMatrix;
    MenuEntry PositionRight;
    MenuEntry PositionRightMatrix;
    MenuEntry RearDelay;
    MenuEntry ReflectionsDelay;
    MenuEntry ReflectionsGain;
    MenuEntry ReverbDelay;
    MenuEntry ReverbGain;
    MenuEntry RoomFilterFrequency;
    MenuEntry RoomFilterHighFrequency;
    MenuEntry RoomFilterMain;
    MenuEntry RoomSize;
    MenuEntry WetDryMix;

    /// <summary>
    /// Copied from the input on each HandleInput call; HandleSelectedEntry reads the gamepad copy.
    /// </summary>
    GamePadState m_gamePadState;
    KeyboardState m_keyboardState;
    int m_playerIndex;

    /// <summary>
    /// Shared limits for every value: m_Max and m_Min clamp it, m_Delta scales the stick's Y, and
    /// the X button resets it to m_Default.
    /// </summary>
    int m_Max = 100;
    int m_Min = 0;
    int m_Delta = 1;
    int m_Default = 50;

    /// <summary>
    /// The shown values; as ints they start at 0, not at m_Default, until a handler changes them.
    /// </summary>
    int i_DecayTime;
    int i_Density;
    int i_EarlyDiffusion;
    int i_highEQCutoff;
    int i_highEQGain;
    int i_LateDiffusion;
    int i_LateEQCutoff;
    int i_LateEQGain;
    int i_PositionLeft;
    int i_PositionLeftMatrix;
    int i_PositionRight;
    int i_PositionRightMatrix;
    int i_RearDelay;
    int i_ReflectionsDelay;
    int i_ReflectionsGain;
    int i_ReverbDelay;
    int i_ReverbGain;
    int i_RoomFilterFrequency;
    int i_RoomFilterHighFrequency;
    int i_RoomFilterMain;
    int i_RoomSize;
    int i_WetDryMix;

    public CReverbOptionsScreen()
      : base("Reverb Options")
    {
      // setup the menu entries
      m_backMenuEntry = new MenuEntry("Back");
      // The text stays empty only until SetMenuEntryText below fills in each label.
      DecayTime = new MenuEntry(string.Empty);
      Density = new MenuEntry(string.Empty);
      EarlyDiffusion = new MenuEntry(string.Empty);
      HighEQCutoff = new MenuEntry(string.Empty);
      HighEQGain = new MenuEntry(string.Empty);
      LateDiffusion = new MenuEntry(string.Empty);
      LateEQCutoff = new MenuEntry(string.Empty);
      LateEQGain = new MenuEntry(string.Empty);
      PositionLeft = new MenuEntry(string.Empty);
      PositionLeftMatrix = new MenuEntry(string.Empty);
      PositionRight = new MenuEntry(string.Empty);
      PositionRightMatrix = new MenuEntry(string.Empty);
      RearDelay = new MenuEntry(string.Empty);
      ReflectionsDelay = new MenuEntry(string.Empty);
      ReflectionsGain = new MenuEntry(string.Empty);
      ReverbDelay = new MenuEntry(string.Empty);
      ReverbGain = new MenuEntry(string.Empty);
      RoomFilterFrequency = new MenuEntry(string.Empty);
      RoomFilterHighFrequency = new MenuEntry(string.Empty);
      RoomFilterMain = new MenuEntry(string.Empty);
      RoomSize = new MenuEntry(string.Empty);
      WetDryMix = new MenuEntry(string.Empty);

      SetMenuEntryText();

      // when they're selected, call methods
      // hook up menu event handlers
      m_backMenuEntry.Selected += OnCancel;
      // Only DecayTime has a handler, and it is attached to Highlighted rather than Selected.
      DecayTime.Highlighted += new EventHandler<PlayerIndexEventArgs>(DecayTimeSelected);
      // Menu Entries
      MenuEntries.Add(m_backMenuEntry);
      MenuEntries.Add(DecayTime);
      MenuEntries.Add(Density);
      MenuEntries.Add(EarlyDiffusion);
      MenuEntries.Add(HighEQCutoff);
      MenuEntries.Add(HighEQGain);
      MenuEntries.Add(LateDiffusion);
      MenuEntries.Add(LateEQCutoff);
      MenuEntries.Add(LateEQGain);
      MenuEntries.Add(PositionLeft);
      MenuEntries.Add(PositionLeftMatrix);
      MenuEntries.Add(PositionRight);
      MenuEntries.Add(PositionRightMatrix);
      MenuEntries.Add(RearDelay);
      MenuEntries.Add(ReflectionsDelay);
      MenuEntries.Add(ReflectionsGain);
      MenuEntries.Add(ReverbDelay);
      MenuEntries.Add(ReverbGain);
      MenuEntries.Add(RoomFilterFrequency);
      MenuEntries.Add(RoomFilterHighFrequency);
      MenuEntries.Add(RoomFilterMain);
      MenuEntries.Add(RoomSize);
      MenuEntries.Add(WetDryMix);
    }

    // be able to change the text on the menu entries
    private void SetMenuEntryText()
    {
      // Rebuilds all 22 labels on each call, so an i_DecayTime of 37 gives "Decay Time: 37".
      DecayTime.Text = "Decay Time: " + i_DecayTime;
      Density.Text = "Density: " + i_Density;
      EarlyDiffusion.Text = "Early Diffusion: " + i_EarlyDiffusion; 
      HighEQCutoff.Text = "High EQ Cutoff: " + i_highEQCutoff;
      HighEQGain.Text = "High EQ Gain: " + i_highEQGain; 
      LateDiffusion.Text = "Late Diffusion: " + i_LateDiffusion; 
      LateEQCutoff.Text = "Late EQ Cutoff: " + i_LateEQCutoff; 
      LateEQGain.Text = "Late EQ Gain: " + i_LateEQGain; 
      PositionLeft.Text = "Position Left: " + i_PositionLeft; 
      PositionLeftMatrix.Text = "Position Left Matrix: " + i_PositionLeftMatrix; 
      PositionRight.Text = "Position Right: " + i_PositionRight; 
      PositionRightMatrix.Text = "Position Right Matrix: " + i_PositionRightMatrix; 
      RearDelay.Text = "Rear Delay: " + i_RearDelay; 
      ReflectionsDelay.Text = "Reflections Delay: " + i_ReflectionsDelay; 
      ReflectionsGain.Text = "Reflections Gain: " + i_ReflectionsGain; 
      ReverbDelay.Text = "Reverb Delay: " + i_ReverbDelay; 
      ReverbGain.Text = "Reverb Gain: " + i_ReverbGain; 
      RoomFilterFrequency.Text = "Room Filter Frequency: " + i_RoomFilterFrequency; 
      RoomFilterHighFrequency.Text = "Room Filter High Frequency: " + i_RoomFilterHighFrequency; 
      RoomFilterMain.Text = "Room Filter Main: " + i_RoomFilterMain; 
      RoomSize.Text = "Room Size: " + i_RoomSize; 
      WetDryMix.Text = "Wet/Dry Mix: " + i_WetDryMix; 
    }

    /// <summary>
    /// Edits the referenced field in place, so the caller's field keeps the result. It reads only
    /// m_gamePadState, which HandleInput must have set for the current frame.
    /// </summary>
    private void HandleSelectedEntry(ref int xDefault)
    {
        if (m_gamePadState.IsButtonDown(Buttons.RightThumbstickUp))
        {
            // The stick's X must lie strictly between -0.3 and 0.3, so a mostly sideways push
            // changes nothing.
            if (m_gamePadState.ThumbSticks.Right.X < .3 && 
                m_gamePadState.ThumbSticks.Right.X > -.3 )
            {
                if (xDefault < m_Max)
                {
                    // The step is Y times m_Delta cast to int, which truncates toward zero. With
                    // m_Delta at 1, a Y of 1.0 adds 1 while 0.9 adds 0, so only a full push moves
                    // the value. From 99 it reaches 100, and the else branch then holds it there.
                    xDefault = xDefault + (int)(m_gamePadState.ThumbSticks.Right.Y * m_Delta);
                }
                else
                {
                    xDefault = m_Max;
                }
            }
        }

        if (m_gamePadState.IsButtonDown(Buttons.RightThumbstickDown))
        {
            if (m_gamePadState.ThumbSticks.Right.X < .3 && 
                m_gamePadState.ThumbSticks.Right.X > -.3 )
            {
                if (xDefault > m_Min)
                {
                    // Y is negative here, so negating it makes the cast positive. A Y of -1.0
                    // subtracts 1 and -0.9 subtracts nothing. From 1 the value reaches 0, then the
                    // else branch holds it at m_Min.
                    xDefault = xDefault - (int)(-m_gamePadState.ThumbSticks.Right.Y * m_Delta);
                }
                else
                {
                    xDefault = m_Min;
                }
            }
        }

        // Checked last, so X overrides any stick change made in the same call and sets the value
        // to 50.
        if (m_gamePadState.IsButtonDown(Buttons.X))
        {
            xDefault = m_Default;
        }
    }

    /// <summary>
    /// Takes the controlling player's states, which HandleSelectedEntry reads, before the menu
    /// handles the input.
    /// </summary>
    public override void HandleInput(InputState input, GameTime gameTime)
    {
      // ControllingPlayer must have a value, since Nullable.Value throws when it is null. The
      // index picks this player's entry in the per-player state arrays.
      m_playerIndex = (int)ControllingPlayer.Value;
      m_gamePadState = input.CurrentGamePadStates[m_playerIndex];
      m_keyboardState = input.CurrentKeyboardStates[m_playerIndex];

      // The states are stored before this call, so any handler the base runs reads this frame's
      // input.
      base.HandleInput(input, gameTime);
    }

    private void DecayTimeSelected(object sender, PlayerIndexEventArgs e)
    {
      // Refreshing the text afterwards makes the label show the new value.
      HandleSelectedEntry(ref i_DecayTime);
      SetMenuEntryText();
    }
  }
}
