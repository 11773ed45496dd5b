using UnityEngine;
using Xunit;

/// <summary>The smaller scripts of the main game, each on its own object.</summary>
public class MiscTests : EngineTest
{
    [Fact]
    public void LoadGameLoadsTheGameSevenSecondsAfterItStarts()
    {
        Make("Loader", typeof(LoadGame));
        Engine.Run(6.9);
        Assert.Null(Engine.loadedScene);
        Engine.Run(0.2);
        Assert.Equal("Scene_20", Engine.loadedScene);
    }
}
