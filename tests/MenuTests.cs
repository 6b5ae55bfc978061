using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PlayLoadsLevelSelection()
    {
        Do("click MainMenuScriptNew.PlayButtonClicked", "wait 0.1");
        Assert.Equal("LevelSelection", Engine.SceneName);
    }
}
