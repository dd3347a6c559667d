namespace GuitarGodsV1._0.Utilities
{
  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Graphics;
  using Microsoft.Xna.Framework.Content;
  using Microsoft.Xna.Framework.Audio;
  using Microsoft.Xna.Framework.Media;

  // this is the notes played on the guitar
  enum enum_GuitarTechnique
  {
    /// <summary>
    /// Each _ALT member sits three places after its base technique, in the same order.
    /// </summary>
    POWERCHORD,
    SINGLE,
    LEFT,
    POWERCHORD_ALT,
    SINGLE_ALT,
    LEFT_ALT
  }

  enum enum_Notes
  { // Alphabet represents standard guitar tuning
    A, // playing E standard you play a lower A note, minor pentatonic
    B, // Standard B guitar note, major pentatonic
    C, // Drop C guitar tuning, minor pentatonic
    D, // Drop D guitar tuning, minor pentatonic
    E, // Standard E guitar Note, major pentatonic
    F, // Drop F note, minor pentatonic
    G, // String G note, major pentatonic   
  }

  // which hand you are using to hit the correct note
  enum enum_ArrayPos
  {
    /// <summary>
    /// e_single is 0 and e_notSingle is 1, so reordering these changes the array position each one
    /// names.
    /// </summary>
    e_single, // the single note, this is the left hand array position
    e_notSingle // when the player needs to use one of his 5 strings
  }

  // The texture of the buttons on the screen
  enum enum_volAndPitchTexture
  {
    /// <summary>
    /// Eleven levels in tenths. Each member's ordinal divided by 10 is its level, for example
    /// POINT_FIVE = 5 → 0.5.
    /// </summary>
    POINT_ZERO,
    POINT_ONE,
    POINT_TWO,
    POINT_THREE,
    POINT_FOUR,
    POINT_FIVE,
    POINT_SIX,
    POINT_SEVEN,
    POINT_EIGHT,
    POINT_NINE,
    ONE_POINT_ZERO,
  }

  enum enum_CurrentMetalTexture
  {
    RIGHT,
    MIDDLE,
    LEFT,
  }

  enum enum_DistortionVersion
  {
    CLEAN,
    XTONE,
    PHASE,
    LUNACY,
  }

  enum enum_Drum
  {
    bass_kick1,
    bass_kick2,
    snare1,
    snare2,
    highhat_open,
    highhat_closed,
    ride,
    crash,
    tom1,
    tom2,
    tom3,
    tambourine,
  }
}
