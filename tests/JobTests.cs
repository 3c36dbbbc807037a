using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, as DESIGN.md lists them.</summary>
public class JobTests
{
	[Fact]
	public void SplashIsBlankForHalfASecondThenGameSceneLoads()
	{
		Game.Launch("SplashScene");
		Host.Run(0.46f);
		Assert.False(Game.Find("splashSprite").activeSelf);
		Host.Run(0.04f);
		Assert.True(Game.Find("splashSprite").activeSelf);
		Host.Step();
		Assert.Equal("GameScene", Application.loadedLevelName);
	}
}
