using System.IO;
using DiscoDave;
using Xunit;

public class JobTests
{
    static HostSession Start(BuildConfigType config = BuildConfigType.Release)
    {
        UnityEngine.Random.InitState(1);
        return HostSession.Start(config, Path.GetTempFileName());
    }

    [Fact]
    public void StartsAtTheMainMenuWithHighscoreAndCoins()
    {
        var session = Start();
        Assert.Equal(Screens.MainMenu, session.Top.Id);
        Assert.Contains("_highScore=\"0\" _coins=\"99\"", session.Show());
    }
}
