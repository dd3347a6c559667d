/*
 * Checks the music sequence: the main menu plays IntroSong2, confirming the first entry switches
 * to IntroSong3 on the loading screen, and gameplay then plays its background track.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GuitarGodsV1._0.Screens;
using Xunit;
using static GameHarness;

public class MusicTests
{
    [Fact]
    public void Music_MainMenuThenLoadingScreenThenBackgroundSong()
    {
        StartAtMainMenu();
        Assert.Equal(MediaState.Playing, MediaPlayer.State);
        Assert.Equal("IntroSong2", MediaPlayer.Queue.ActiveSong.Name);

        Press(Keys.Enter);
        Assert.IsType<LoadingScreen>(Top);
        Assert.Equal("IntroSong3", MediaPlayer.Queue.ActiveSong.Name);

        RunUntil(() => Top is GameplayScreen);
        Assert.Equal("03-ladyhawke-my_delirium", MediaPlayer.Queue.ActiveSong.Name);
        Assert.Equal(MediaState.Playing, MediaPlayer.State);
    }
}
