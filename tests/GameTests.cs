using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh game with PlayerPrefs cleared and types commands as a player would.</summary>
public class GameTests
{
    Host host;

    string Start(params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        host = new Host();
        return host.Output();
    }

    string Run(params string[] commands) => string.Concat(commands.Select(host.Run));

    [Fact]
    public void LaunchCountsTheVisitAndOpensTheGame()
    {
        var output = Start(("Visits", 4));
        Assert.Contains("scene game", output);
        Assert.Equal(5, PlayerPrefs.GetInt("Visits"));
        Assert.NotNull(GameObject.Find("Play"));
    }
}
