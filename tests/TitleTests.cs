using UnityEngine;
using Xunit;

public class TitleTests : Play
{
    [Fact]
    public void StartOpensTheTitleAndResetsTheRun()
    {
        Load.Gold = 5;
        string screen = Runner.Start();
        Assert.Equal("Title", Engine.ActiveScene);
        Assert.Equal(100, Load.Gold);
        Assert.Contains("music: BGM 0", screen);
    }
}
