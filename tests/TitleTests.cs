/*
 * Checks the Title scene: starting it resets the run held in Load, and saved PlayerPrefs values
 * for volume and the "Xscore" key drive the volume labels, the stars and the hard-mode lock. The
 * mode and character buttons set Load.ModeNumber and StyleNumber on the way to the map.
 * PlayerPrefs values are written before Runner.Start so the title reads them on load.
 */
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
    [Fact]
    public void StartOpensTheTitleWithAFreshRun()
    {
        // Values set before Start are overwritten: gold returns to 100 and the floor to 1.
        Load.Gold = 5;
        Load.Floor = 7;
        string screen = Runner.Start();
        Assert.Equal("Title", Engine.ActiveScene);
        Assert.Equal(100, Load.Gold);
        Assert.Equal(1, Load.Floor);
        Assert.Contains("music: BGM 0", screen);

        Do("click NormalModeButton");
        Do("click Samurai");
        Assert.Equal(10, Cards("MapDeck").Length);
        // Reopening the title mid-run resets Load again and clears MapDeck.
        Load.Gold = 5;
        Open("Title");
        Assert.Equal(100, Load.Gold);
        Assert.Empty(Cards("MapDeck"));
    }

    [Fact]
    public void AFirstStartShowsTheDefaultVolumes()
    {
        // Despite a saved BGMscore of 0.9, the title shows the defaults of 30% and 70%, so that
        // key alone does not restore the volume.
        PlayerPrefs.SetFloat("BGMscore", 0.9f);
        Runner.Start();
        Assert.Equal("30%", Text("BGMText"));
        Assert.Equal("70%", Text("SEText"));
    }

    [Fact]
    public void VolumeIsSetSavedAndRestored()
    {
        Runner.Start();
        // A slider value of 0.5 shows as 50% and is passed to the AudioManager.
        Assert.Contains("BGMText: 50%", Do("slide BGMSlider 0.5"));
        Assert.Equal(0.5f, AudioManager.GetInstance().BGMVolume);
        Do("click NormalModeButton");
        // Saving, then reinitialising on the same prefs file, simulates a restart that must
        // restore 50%.
        PlayerPrefs.Save();

        PlayerPrefs.FilePath = prefs;
        Runner.Init();
        Runner.Start();
        Assert.Equal("50%", Text("BGMText"));
        Assert.Equal(0.5f, AudioManager.GetInstance().BGMVolume);
    }

    [Fact]
    public void NormalModeOpensCharacterSelect()
    {
        Runner.Start();
        Do("click NormalModeButton");
        Assert.Equal("SelectCharacter", Engine.ActiveScene);
        Assert.Equal(1, Load.ModeNumber);
        // Choosing normal mode on a fresh save stores 1 under Xscore.
        Assert.Equal(1, PlayerPrefs.GetInt("Xscore"));
    }

    [Fact]
    public void HardModeIsLockedBelowFifty()
    {
        PlayerPrefs.SetInt("Xscore", 49);
        Runner.Start();
        // At 49, LockPanel appears for a frame and is gone after Settle, while the scene stays
        // Title.
        Assert.Null(Runner.Click("HardModeButton"));
        Engine.RunFrame();
        Assert.True(Shown("LockPanel"));
        Runner.Settle();
        Assert.False(Shown("LockPanel"));
        Assert.Equal("Title", Engine.ActiveScene);
    }

    [Fact]
    public void HardModeOpensAtFifty()
    {
        PlayerPrefs.SetInt("Xscore", 50);
        Runner.Start();
        Do("click HardModeButton");
        Assert.Equal("SelectCharacter", Engine.ActiveScene);
        Assert.Equal(2, Load.ModeNumber);
    }

    [Theory]
    [InlineData(49, false, false)]
    [InlineData(50, true, false)]
    [InlineData(100, true, true)]
    public void StarsFollowTheScore(int score, bool normal, bool hard)
    {
        // Traced through the cases: NormalStar appears from 50 and HardStar from 100.
        PlayerPrefs.SetInt("Xscore", score);
        Runner.Start();
        Assert.Equal(normal, Shown("NormalStar"));
        Assert.Equal(hard, Shown("HardStar"));
    }

    [Theory]
    [InlineData("Samurai", 1)]
    [InlineData("Shinobi", 2)]
    [InlineData("Miko", 3)]
    public void CharacterSelectGoesThroughLoadToTheMap(string fighter, int style)
    {
        NewRun(fighter);
        Assert.Equal(style, Load.StyleNumber);
        Assert.Equal("Map", Engine.ActiveScene);
    }
}
