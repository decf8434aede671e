/*
 * Drives the menu scene through the Game harness with scripted waits, clicks, taps and key
 * presses. It then checks what was drawn, which output lines the steps produced and what ended up
 * saved. Strings passed to the Game constructor, such as "Oro int 5000", seed the stored values
 * before the scene starts. The tests cover the intro-to-lobby sequence, store links, the shop, the
 * sensitivity slider, mission selection, the exit prompt, restoring saved progress and the ad
 * helper.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void M1_IntroPromotionStartScreenThenLobby()
	{
		// The intro is still drawn at 4.9 s and has given way to the promotion screen by 5.1 s.
		var game = new Game().Do("wait 4.9");
		Assert.True(game.Drew("skin Intro"));
		game.Do("wait 0.2");
		Assert.True(game.Drew("skin PubliS"));
		// Closing the promotion at (1000, 650) shows the banner ad before the start skin appears.
		Assert.Contains("ad: banner shown", game.Said("click 1000 650", "wait 0.1"));
		Assert.True(game.Drew("skin StartSkin"));
		game.Do("wait 1");
		Assert.True(game.Drew("Touch the screen"));
		// The tap reaches the lobby only once the "Touch the screen" prompt has appeared a second
		// after the start skin.
		game.Do("tap 640 360", "wait 0.1");
		Assert.True(game.Drew("skin Lobby"));
		Assert.False(game.Drew("skin StartSkin"));
	}

	[Fact]
	public void M1_WithBolintroTheLobbyOpensAtOnce()
	{
		var game = new Game();
		// Setting bolintro before the first frame skips the intro, promotion and start screens.
		Game.Get<Manager>("Manager").bolintro = true;
		game.Do("wait 0.1");
		Assert.True(game.Drew("skin Lobby"));
		Assert.False(game.Drew("skin Intro"));
	}

	[Fact]
	public void M2_PromotionButtonsOpenTheStore()
	{
		var game = new Game().Do("wait 5.1");
		// Both promotion buttons open the same store page, so the store line must appear exactly
		// twice.
		var said = game.Said("click 300 400", "click 1000 350");
		Assert.Equal(2, said.Count(l => l == "url: market://details?id=com.QuaroRia.Dr.Slender"));
	}

	[Theory]
	[InlineData(220, "FirstAid int 1", "Oro int 4880")]
	[InlineData(300, "Balas_Gun int 200", "Oro int 4950")]
	[InlineData(390, "Guns int 1", "Oro int 3500")]
	[InlineData(470, "Balas_m16 int 200", "Oro int 4900")]
	[InlineData(560, "Guns2 int 1", "Oro int 2000")]
	[InlineData(640, "Balas_Shootgun int 100", "Oro int 4850")]
	public void M3_EachPurchasePlaysTheSoundAndIsSavedOnClose(int buttonY, string bought, string gold)
	{
		// The expected gold follows from 5000 minus each price: first aid 120, pistol ammo 50, the
		// first gun 1500, rifle ammo 100, the second gun 3000 and shotgun ammo 150.
		var game = new Game("Oro int 5000").ToLobby().Do("click 400 400");
		Assert.Contains("sound: buysound", game.Said($"click 900 {buttonY}"));
		// A purchase is not yet in the saved values and appears there only after the shop closes
		// at (1230, 50).
		Assert.DoesNotContain(bought, game.Saved);
		game.Do("click 1230 50");
		Assert.Contains(bought, game.Saved);
		Assert.Contains(gold, game.Saved);
	}

	[Fact]
	public void M3_TooLittleGoldShowsTheNoticeAndBlocksEveryBuyUntilATouch()
	{
		// With 130 gold the first gun, at 1500, is refused and the MoneyButton notice appears.
		var game = new Game("Oro int 130").ToLobby().Do("click 400 400", "click 900 390", "wait 0.1");
		Assert.True(game.Drew("texture MoneyButton"));
		// While the notice is up, even items that cost less than the gold held are blocked.
		Assert.DoesNotContain("sound: buysound", game.Said("click 900 220", "click 900 300"));
		game.Do("tap 10 10", "wait 0.1");
		Assert.False(game.Drew("texture MoneyButton"));
		Assert.Contains("sound: buysound", game.Said("click 900 220"));
		game.Do("click 1230 50");
		// After the touch, the 120 first aid goes through: 130 - 120 = 10.
		Assert.Contains("Oro int 10", game.Saved);
		Assert.Contains("FirstAid int 1", game.Saved);
	}

	[Fact]
	public void M3_AGunIsBoughtOnlyOnce()
	{
		var game = new Game("Oro int 3500", "Guns int 1").ToLobby().Do("click 400 400");
		// Owning the first gun blocks a second purchase of it at no charge; the second gun costs
		// 3000, leaving 500, and clicking it again does nothing.
		Assert.DoesNotContain("sound: buysound", game.Said("click 900 390"));
		Assert.Contains("sound: buysound", game.Said("click 900 560"));
		Assert.DoesNotContain("sound: buysound", game.Said("click 900 560"));
		game.Do("click 1230 50");
		Assert.Contains("Oro int 500", game.Saved);
	}

	[Fact]
	public void M4_TheSliderSetsTheSensitivityStoredOnCloseWhenAboveZero()
	{
		// In the settings opened at (1000, 420), a slider click at x 919.5 sets the sensitivity to
		// 40, within one unit.
		var game = new Game().ToLobby().Do("click 1000 420", "click 919.5 400");
		Assert.Equal(40, Game.Get<Manager>("Manager").Aimsens, 1);
		game.Do("click 1220 50", "wait 0.1");
		// The saved values are checked after Application.Quit, and the lobby must be drawn again
		// once the settings close.
		Application.Quit();
		Assert.Contains("Aimsens float 40", game.Saved);
		Assert.True(game.Drew("skin Lobby"));
	}

	[Fact]
	public void M4_ASensitivityOfZeroIsNotStored()
	{
		// A slider click at x 518.4 gives exactly zero, and a zero sensitivity is never written.
		var game = new Game().ToLobby().Do("click 1000 420", "click 518.4 400", "click 1220 50");
		Assert.Equal(0, Game.Get<Manager>("Manager").Aimsens);
		Application.Quit();
		Assert.DoesNotContain("Aimsens", game.Saved);
	}

	[Fact]
	public void M5_MissionOneLoadsItsLevelAndContinueRemovesTheMenu()
	{
		var game = new Game().ToLobby().Do("click 900 250");
		// Mission one loads Level_1 behind the Loading skin, and a second later the continue
		// texture appears.
		var said = game.Said("click 200 300", "wait 0.1");
		Assert.Contains("scene: Level_1", said);
		Assert.True(game.Drew("skin Loading"));
		game.Do("wait 1");
		Assert.True(game.Drew("texture conti"));
		Assert.Contains("ad: banner shown", game.Said("click 650 460", "wait 0.1"));
		// Continuing leaves the Manager object in place but removes its Manager component.
		Assert.Null(GameObject.Find("Manager").GetComponent<Manager>());
		Assert.False(game.Drew("skin Loading"));
	}

	[Fact]
	public void M5_ALockedMissionHasNoButtonAndAnUnlockedOneLoads()
	{
		// "Mision3 int 3" unlocks only mission three, so no mission-two button is drawn and a
		// click where it would be loads nothing.
		var game = new Game("Mision3 int 3").ToLobby().Do("click 900 250", "wait 0.1");
		Assert.True(game.Drew("texture lv3On"));
		Assert.False(game.Drew("texture lv2On"));
		Assert.DoesNotContain("scene: Level_2", game.Said("click 600 300", "wait 0.1"));
		Assert.Contains("scene: Level_3", game.Said("click 1000 300", "wait 0.1"));
	}

	[Fact]
	public void M6_ExitPromptNoReturnsYesShowsAnInterstitialAndQuits()
	{
		// Escape on the mission screen replaces it with the exit prompt.
		var game = new Game().ToLobby().Do("wait 0.1", "click 900 250", "key escape", "wait 0.1");
		Assert.True(game.Drew("skin Exit"));
		Assert.False(game.Drew("skin Misions"));
		// No, at (780, 410), returns to the mission screen.
		game.Do("click 780 410", "wait 0.1");
		Assert.True(game.Drew("skin Misions"));
		game.Do("click 1235 80", "click 1000 600", "wait 0.1");
		Assert.True(game.Drew("skin Exit"));
		var said = game.Said("click 500 410");
		// Yes shows the interstitial and then quits, in exactly that order and with no other
		// output.
		Assert.Equal(new[] { "ad: interstitial shown", "quit" }, said);
		Assert.True(Host.Quitted);
	}

	[Fact]
	public void M7_TheMenuRestoresSavedProgress()
	{
		// Each key restores one piece of state: gold, three ammo counts, first aid, sensitivity,
		// both guns and single mission unlocks.
		var game = new Game("Oro int 777", "Balas_Gun int 31", "Balas_m16 int 32", "Balas_Shootgun int 33", "FirstAid int 4",
			"Aimsens float 12.5", "Guns int 1", "Guns2 int 1", "Mision2 int 2", "Mision6 int 6").ToLobby().Do("wait 0.1");
		Assert.True(game.Drew("label \"777\""));
		Manager manager = Game.Get<Manager>("Manager");
		Assert.Equal(12.5f, manager.Aimsens);
		// Saved Guns and Guns2 show up as the rifle and the shotgun being bought.
		Assert.True(manager.Buy_M16 && manager.Buy_Shotgun);
		game.Do("click 400 400", "wait 0.1");
		// The shop draws each saved stock as " / n".
		foreach (string amount in new[] { " / 31", " / 32", " / 33", " / 4" }) Assert.True(game.Drew($"\"{amount}\""));
		game.Do("click 1230 50", "click 900 250", "wait 0.1");
		// Mission keys unlock one by one, so missions 2 and 6 are open while 3, between them,
		// stays locked.
		Assert.True(game.Drew("texture lv2On") && game.Drew("texture lv6On"));
		Assert.False(game.Drew("texture lv3On"));
	}

	[Fact]
	public void M8_AdsAreRequestedAfterASecondAndTheHelperOutlivesSceneLoads()
	{
		var game = new Game();
		// Nothing is requested in the first 0.9 s; by 1.1 s both ads have been requested and the
		// banner hidden, in that order.
		Assert.Empty(game.Said("wait 0.9"));
		Assert.Equal(new[] { "ad: banner requested", "ad: interstitial requested", "ad: banner hidden" }, game.Said("wait 0.2"));
		Public ads = Game.Get<Public>("Publicidad");
		Assert.False(GoogleMobileAdsDemoScript.bannerView.visible);
		// showbaner and hidebaner switch the visibility of the shared banner view.
		ads.showbaner();
		Assert.True(GoogleMobileAdsDemoScript.bannerView.visible);
		ads.hidebaner();
		ads.showinter();
		// A loaded interstitial can be shown once, so a second showinter without a new request
		// reports it as not loaded.
		Assert.Equal("ad: interstitial not loaded", game.Said(() => ads.showinter()).Single());
		Application.LoadLevel("Level_1");
		game.Do("wait 0.1");
		// The Publicidad helper is the same instance after a level load.
		Assert.Same(ads, Game.Get<Public>("Publicidad"));
	}
}
