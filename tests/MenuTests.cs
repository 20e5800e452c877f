using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuStartsWithFirstRunSettingsMusicAndTheCurrentMission()
	{
		Boot();
		var ui = UIManagerSplash.Instance;
		// A first boot stores 1 for each of the three setting prefs, and the sound icon and
		// background music follow that value.
		Assert.Equal(1, PlayerPrefs.GetInt("CarAndCopsSound"));
		Assert.Equal(1, PlayerPrefs.GetInt("CarAndCopsVaibrate"));
		Assert.Equal(1, PlayerPrefs.GetInt("CarAndCopsDollar"));
		Assert.Same(ui.SoundOnTexture, ui.SoundImage.texture);
		Assert.True(BGSound.Instance.BackGroundSound.isPlaying);
		// No mission is loaded straight after boot; one second of engine time is needed before
		// missionID and missionMsg hold mission 1.
		Assert.Equal(0, UpdateSQLData.Instance.missionID);

		Engine.Run(1);
		Assert.Equal(1, UpdateSQLData.Instance.missionID);
		Assert.Equal("Survive 20 seconds", UpdateSQLData.Instance.missionMsg);
		Assert.False(ui.claimDetectionRawImage.gameObject.activeSelf);

		// A finished challenge left unclaimed shows the badge when the menu shows again.
		SetMission(1, 2);
		// The badge is refreshed only when the menu is shown again, so the test leaves the menu
		// through the VIP panel and comes back, then waits 0.4 s for the return to finish.
		Open("OnVIPAccessClick");
		Press("VIPAccess.OnBackClick");
		Engine.Run(0.4f);
		Assert.True(ui.claimDetectionRawImage.gameObject.activeSelf);
	}

	[Fact]
	public void SettingsButtonOpensAndClosesTheMenuAndEachButtonFlipsItsSetting()
	{
		Boot();
		var splash = UIManagerSplash.Instance.splashPanel;
		Press("SplashPanel.OnSettingClick");
		Assert.True(splash.soundMenuObject.activeSelf);
		Press("SplashPanel.OnSettingClick");
		// The second click closes the menu, but the assert is only made after one frame has run.
		Engine.Frame();
		Assert.False(splash.soundMenuObject.activeSelf);

		// Each toggle flips its pref from 1 to 0 and back and swaps the on and off textures; the
		// sound toggle also stops and restarts the background music.
		Press("SplashPanel.OnSoundClick");
		Assert.Equal(0, PlayerPrefs.GetInt("CarAndCopsSound"));
		Assert.Same(splash.SoundOffTexture, splash.SoundImage.texture);
		Assert.False(BGSound.Instance.BackGroundSound.isPlaying);
		Press("SplashPanel.OnSoundClick");
		Assert.Equal(1, PlayerPrefs.GetInt("CarAndCopsSound"));
		Assert.Same(splash.SoundOnTexture, splash.SoundImage.texture);
		Assert.True(BGSound.Instance.BackGroundSound.isPlaying);

		Press("SplashPanel.OnVaibrateClick");
		Assert.Equal(0, PlayerPrefs.GetInt("CarAndCopsVaibrate"));
		Assert.Same(splash.VaibrateOffTexture, splash.VaibrateImage.texture);
		Press("SplashPanel.OnVaibrateClick");
		Assert.Same(splash.VaibrateOnTexture, splash.VaibrateImage.texture);

		Press("SplashPanel.OnDollarClick");
		Assert.Equal(0, PlayerPrefs.GetInt("CarAndCopsDollar"));
		Assert.Same(splash.DollarOffTexture, splash.DollarImage.texture);
		Press("SplashPanel.OnDollarClick");
		Assert.Same(splash.DollarOnTexture, splash.DollarImage.texture);
	}

	[Fact]
	public void MenuButtonsShowTheirPanelAndBackButtonsReturn()
	{
		Boot();
		var ui = UIManagerSplash.Instance;
		// Shows opens a panel from the menu (Open waits 0.1 s) and expects the menu hidden;
		// Returns presses a back button, waits 0.1 s and expects the reverse.
		void Shows(string button, MonoBehaviour panel)
		{
			Open(button);
			Assert.True(panel.gameObject.activeSelf);
			Assert.False(ui.splashPanel.gameObject.activeSelf);
		}
		void Returns(string back, MonoBehaviour panel)
		{
			Press(back);
			Engine.Run(0.1f);
			Assert.False(panel.gameObject.activeSelf);
			Assert.True(ui.splashPanel.gameObject.activeSelf);
		}
		Shows("OnChallengeClick", ui.challengePanel);
		Returns("ChallengePanel.OnBackClick", ui.challengePanel);
		Shows("OnVIPAccessClick", ui.vipAccessPanel);
		Returns("VIPAccess.OnBackClick", ui.vipAccessPanel);
		Shows("OnUpgradePowerClick", ui.upgradePowerPanel);
		// The bomb shop opens from the upgrade panel, and its back button closes only the shop, so
		// the upgrade panel's own back button is still needed afterwards.
		Press("UpgradePanel.OnGetPowerClick");
		Assert.True(ui.bombShopPanel.gameObject.activeSelf);
		Press("bombPurchasePanel.OnBackClick");
		Engine.Run(0.1f);
		Assert.False(ui.bombShopPanel.gameObject.activeSelf);
		Returns("UpgradePanel.OnBackClick", ui.upgradePowerPanel);

		Shows("OnSelectCarClick", ui.selectCarPanel);
		// The menu is hidden now, so its buttons can't be pressed.
		Open("OnSocialClick");
		Assert.False(ui.socialPanel.gameObject.activeSelf);
		// Restoring the menu by hand shows that the social button itself works once the menu is
		// visible again.
		ui.selectCarPanel.gameObject.SetActive(false);
		ui.splashPanel.gameObject.SetActive(true);
		Shows("OnSocialClick", ui.socialPanel);
	}

	/// <summary>Challenge 1 finished and unclaimed, 2 current, the rest locked.</summary>
	static ChallengePanel OpenChallengesWithTheFirstDone()
	{
		Boot();
		Engine.Run(1);
		SetMission(1, 2);
		SetMission(2, 1);
		// SetMission is called after Run(1) so that the mission data exists; the frame after
		// opening lets the list be built from the saved states.
		Open("OnChallengeClick");
		Engine.Frame();
		return UIManagerSplash.Instance.challengePanel;
	}

	[Fact]
	public void ChallengeListShowsEightyRowsStyledByState()
	{
		var panel = OpenChallengesWithTheFirstDone();
		Assert.Equal(80, panel.challengeList.Count);
		// Distinct texts show that each of the 80 rows has its own Text object rather than sharing
		// one.
		Assert.Equal(80, panel.challengeList.Select(c => c._challengeText).Distinct().Count());

		var done = panel.challengeList[0];
		Assert.Same(panel._detailTextureBlue, done._detailRawImage.texture);
		Assert.Equal(Color.white, done._challengeText.color);
		Assert.Equal("Claim", done._claimdText.text);
		Assert.Equal("20/20", done._challengeCompleteText.text);
		Assert.Equal(1, done.raw);

		var current = panel.challengeList[1];
		Assert.Same(panel._detailTextureOrange, current._detailRawImage.texture);
		// Get_Daily_Mission_Info takes the column first and the mission id second: column 1 holds
		// the text, 2 the target and 5 the reward, here read for mission 2.
		Assert.Equal(Db.Get_Daily_Mission_Info(1, 2), current._challengeText.text);
		Assert.Equal("0/" + Db.Get_Daily_Mission_Info(2, 2), current._challengeCompleteText.text);
		Assert.Equal(Db.Get_Daily_Mission_Info(5, 2), current.getErnCoinDetail.text);
		Assert.False(current._claimdText.gameObject.activeSelf);
		Assert.Equal(2, UpdateSQLData.Instance.missionID);

		var locked = panel.challengeList[2];
		Assert.Same(panel._detailTextureBlack, locked._detailRawImage.texture);
		Assert.Same(panel._numberTextureBlack, locked._numberRawImage.texture);
		Assert.False(locked._challengeText.gameObject.activeSelf);
		// A locked row hides its challenge text and shows only its number, so row index 2 displays
		// "3".
		Assert.Equal("3", locked._numberText.text);
	}

	[Fact]
	public void ClaimAddsTheRewardOnceAndSavesIt()
	{
		var panel = OpenChallengesWithTheFirstDone();
		// Coins start at 0, so after one claim the balance equals mission 1's reward, both in
		// memory and in user row 1, column 1.
		int reward = int.Parse(Db.Get_Daily_Mission_Info(5, 1));

		Press("Challenge1.OnClaimClick");
		Assert.Equal(reward, UpdateSQLData.Instance.T_Coin);
		Assert.Equal(reward.ToString(), Db.GetUserInfo(1, 1));
		// Column 6 of mission 1 becomes "1" once its reward has been claimed.
		Assert.Equal("1", Db.Get_Daily_Mission_Info(6, 1));
		Assert.Equal("Done", panel.challengeList[0]._claimdText.text);
		Assert.Equal(reward.ToString(), panel.coinText.text);
		Assert.Equal(2, UpdateSQLData.Instance.missionID);

		// A second claim of the same row and a claim on locked row 3 leave the balance unchanged.
		Press("Challenge1.OnClaimClick");
		Press("Challenge3.OnClaimClick");
		Assert.Equal(reward, UpdateSQLData.Instance.T_Coin);
	}

	[Fact]
	public void UpgradePanelShowsTheDatabaseAndAPurchaseSavesIt()
	{
		Boot();
		Open("OnUpgradePowerClick");
		var ui = UIManagerSplash.Instance;
		var panel = ui.upgradePowerPanel;
		// First-run database values: magnet level 0 of 5 at a price of 200; the coin-spawn fill of
		// 0.4 matches its status of 4/10.
		Assert.Equal("0/5", panel.magnetStatusText.text);
		Assert.Equal("200", panel.magnetPriceText.text);
		Assert.Equal("150", panel.missilePriceText.text);
		Assert.Equal("5/30", panel.magnetTimeStatusText.text);
		Assert.Equal("4/10", panel.coinSpawnStatusText.text);
		Assert.Equal(0.4f, panel.Coin_SpawnFilledImage.fillAmount, 3);

		// With 0 coins the purchase opens the coin shop instead and the level stays at 0.
		Press("UpgradePanel.OnMagnetUpdateClick");
		Assert.True(ui.coinShopPanel.gameObject.activeSelf);
		Assert.Equal("0/5", panel.magnetStatusText.text);

		// The set command writes the field directly; a 200-coin purchase then leaves 800, and the
		// next level costs 400 with a fill of 1/5 = 0.2.
		Press("set UpdateSQLData.T_Coin 1000");
		Press("UpgradePanel.OnMagnetUpdateClick");
		Assert.Equal("800", Db.GetUserInfo(1, 1));
		Assert.Equal("1", Db.Get_Playarea_Info(2, 1).Trim());
		Assert.Equal("1", Db.GetUpdate_Power_Price(8, 1));
		Assert.Equal("1", Db.GetUpdate_Power_Price(9, 1));
		Assert.Equal("Magnet_Ground", Db.GetUpdate_Power_Price(1, 1));
		Assert.Equal("1/5", panel.magnetStatusText.text);
		Assert.Equal("400", panel.magnetPriceText.text);
		Assert.Equal(0.2f, panel.Magnet_UpdateFilledImage.fillAmount, 3);
		Assert.Equal("800", panel._coinText.text);

		// The short save changes the level and value alone and keeps the name and prices.
		Db.Update_UpdatePower_Price1(1, 2, 2);
		Assert.Equal("1,Magnet_Ground,200,400,800,1600,3000,0,2,2", Db.ds.Get_Power_Update(1).ToString());
	}

	[Fact]
	public void ShopVipAndNoAdsPurchasesReachBillingAndGrantNothing()
	{
		Boot();
		var log = new StringWriter();
		var output = Console.Out;
		Console.SetOut(log);
		try
		{
			Press("SplashPanel.OnNoAdClick");
			Open("OnVIPAccessClick");
			Press("VIPAccess.OnVIPAccessClick");
			Press("VIPAccess.OnBackClick");
			Engine.Run(0.1f);
			Open("OnUpgradePowerClick");
			Press("UpgradePanel.OnGetPowerClick");
			foreach (var button in new[] { "On50BombClick", "On50MissileClick", "On125BombClick", "On125MissileClick" })
				Press("bombPurchasePanel." + button);
		}
		finally
		{
			Console.SetOut(output);
		}
		// Six purchases are tried (no ads, VIP, and four bomb and missile packs), each logging one
		// uncompleted purchase, and none of them changes the user row or the stocks.
		Assert.Equal(6, log.ToString().Split('\n').Count(l => l.StartsWith("Billing: purchase of com.") && l.Contains("not completed")));
		Assert.Contains("unlockvipaccess not completed", log.ToString());
		Assert.Equal("1,0,0,0,0,0,0", Db.ds.GetUser(1).ToString());
		Assert.Equal(0, UpdateSQLData.Instance.T_Coin + UpdateSQLData.Instance.T_Bomb + UpdateSQLData.Instance.T_Missile);
	}

	[Fact]
	public void StartLoadsThePlaySceneOnlyWithAMissionLoaded()
	{
		Boot();
		// Without the one-second wait no mission is loaded, so start keeps the menu and no
		// UIManager object appears.
		Press("SplashPanel.OnStartClick");
		Engine.Frame();
		Assert.True(UIManagerSplash.Instance);
		Assert.Null(GameObject.Find("UIManager"));

		Engine.Run(1);
		Press("SplashPanel.OnStartClick");
		// After start the menu's manager has gone and converts to false, while the play scene's
		// UIManager exists.
		Assert.False(UIManagerSplash.Instance);
		Assert.NotNull(GameObject.Find("UIManager"));
		Assert.Equal(1, UpdateSQLData.Instance.missionID);
	}
}
