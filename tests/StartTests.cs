using Xunit;

public class StartTests
{
    [Fact]
    public void HomeScreenShowsTheNewPlayersFigures()
    {
        var g = new GameRun();
        g.Run("wait 1", "show", "quit");
        Assert.Contains("ready", g.Output);
        Assert.Equal("100", g.Label("btnBuy/lblPrice"));
        Assert.Contains("LGSDK: init", g.Output);
        Assert.Contains("AB:False", g.Label("txtABTest"));
    }
}
