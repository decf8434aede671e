using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void M1_IntroPromotionStartScreenThenLobby()
	{
		var game = new Game().Do("wait 4.9");
		Assert.True(game.Drew("skin Intro"));
		game.Do("wait 0.2");
		Assert.True(game.Drew("skin PubliS"));
		Assert.Contains("ad: banner shown", game.Said("click 1000 650", "wait 0.1"));
		Assert.True(game.Drew("skin StartSkin"));
		game.Do("wait 1");
		Assert.True(game.Drew("Touch the screen"));
		game.Do("tap 640 360", "wait 0.1");
		Assert.True(game.Drew("skin Lobby"));
		Assert.False(game.Drew("skin StartSkin"));
	}
}
