using System.IO;
using System.Linq;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartShowsTheMenuAndASecondStartRestoresTheSave()
    {
        string data;
        using (var player = new Player())
        {
            data = player.Data;
            string screen = player.Do("wait 1");
            Assert.Contains("StartGame \"PLAY\"", screen);
            Assert.Contains("TitleOtherGames \"Other Our Games\"", screen);
            Assert.Contains("[Ads] rewarded video loaded", screen);
            player.Do("click StartGame", "wait 1");
            Assert.Equal(5, player.Save()["levels"].Count(l => (bool)l["isStarting"]));
        }
        using (var again = new Player(data))
        {
            string screen = again.Do("wait 1", "click StartGame", "wait 1");
            Assert.Contains("LevelName \"# 1\"", screen);
        }
    }
}
