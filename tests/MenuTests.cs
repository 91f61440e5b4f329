using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartKeepsOneGameManagerAndOpensTheMenu()
    {
        Game.Start();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Single(Object.FindObjectsOfType<MainMenuScript>());
        Assert.Same(GameManager.Instance, Game.Find<GameManager>());
    }
}
