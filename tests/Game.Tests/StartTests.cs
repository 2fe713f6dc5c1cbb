/*
 * Checks that the first scene shows Intro, then after Scenes.IntroSeconds opens the menu on Home
 * with the pilot name Pilot.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void IntroPlaysThenTheMenuOpensOnHome()
    {
        Load(Scenes.First);
        Assert.Equal("Intro", ActiveView);

        Run(Scenes.IntroSeconds);

        Assert.Equal("menu", Application.loadedLevelName);
        Assert.Equal("Home", ActiveView);
        Assert.Equal("Pilot", View<MenuViewHome>("Home").LblPilotName.text);
    }
}
