/*
 * Checks how database rows are read by position and written back, and the rules upgrade purchases
 * and mission chaining follow. Several tests boot twice into the same folder, so state saved in
 * one boot, such as mission states or coins, must be read back by the next. Upgrade tests set a
 * large coin balance and press a button repeatedly, then compare the prices paid, the saved level
 * and the balance once the cap is reached.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void RowsAreReadByPositionFromTheirText()
	{
		Boot();
		Engine.Run(1);
		// Row 7 is the coin-spawn upgrade: column 7 holds the price 2000, column 8 the level 1 and
		// column 9 the value 10.
		Assert.Equal("Coin_Spwan_Speed", Db.GetUpdate_Power_Price(1, 7));
		Assert.Equal("2000", Db.GetUpdate_Power_Price(7, 7));
		Assert.Equal("1", Db.GetUpdate_Power_Price(8, 7));
		Assert.Equal("10", Db.GetUpdate_Power_Price(9, 7));
		Assert.Equal(10, UpdateSQLData.Instance.playareaCoinspeed);
		Assert.Equal(5, UpdateSQLData.Instance.playareaMaelstromTime);
		Assert.Equal("Car1", Db.Get_Car_Info(1, 1));
		Assert.Equal("1", Db.Get_Car_Info(4, 1));
		for (int row = 1; row <= 80; row++)
			Assert.Equal(9, Db.ds.Get_Daily_Mission_Info(row).ToString().Split(',').Length);

		Db.UpdateUserData(1, 10, 20, 30, 40, 50, 60);
		UpdateSQLData.Instance.GetGeneralInfo();
		var data = UpdateSQLData.Instance;
		// GetGeneralInfo reloads the six values written by UpdateUserData into the fields in this
		// order.
		Assert.Equal(new[] { 1, 10, 20, 30, 40, 50, 60 }, new[] { data.ID, data.T_Coin, data.Exp_Point, data.T_Missile, data.T_Bomb, data.T_Magnet, data.T_Bhavander });
	}

	[Fact]
	public void CoinSpeedPriceIsReadAtItsLevelPlusOneUpToLevelSeven()
	{
		Boot();
		Open("OnUpgradePowerClick");
		Press("set UpdateSQLData.T_Coin 100000");
		var data = UpdateSQLData.Instance;
		var prices = new List<int>();
		for (int i = 0; i < 6; i++)
		{
			prices.Add(data.coinTimePrice);
			Press("UpgradePanel.OnCoinSpeedUpdateClick");
		}
		// Six purchases cost 200 + 400 + 600 + 1200 + 1500 + 2000 = 5900 and bring the status to
		// 10/10.
		Assert.Equal(new[] { 200, 400, 600, 1200, 1500, 2000 }, prices);
		Assert.Equal("10/10", UIManagerSplash.Instance.upgradePowerPanel.coinSpawnStatusText.text);
		Assert.Equal("4", Db.Get_Playarea_Info(8, 1).Trim());

		Press("UpgradePanel.OnCoinSpeedUpdateClick");
		Assert.Equal(7, data.coinTimeStatus);
		// A seventh press raises coinTimeStatus to 7 but charges nothing: the balance still shows
		// only 5900 spent.
		Assert.Equal(100000 - 5900, data.T_Coin);
	}

	[Fact]
	public void MaelstromPurchasesSaveTheirOwnCountAndStopAtLevelFive()
	{
		Boot();
		Open("OnUpgradePowerClick");
		Press("set UpdateSQLData.T_Coin 100000");
		Press("UpgradePanel.OnMaelStromUpdateClick");
		// A maelstrom purchase saves its count to play-area column 5 and leaves column 4 at 0.
		Assert.Equal("1", Db.Get_Playarea_Info(5, 1).Trim());
		Assert.Equal("0", Db.Get_Playarea_Info(4, 1).Trim());

		for (int i = 0; i < 5; i++)
			Press("UpgradePanel.OnMaelStromUpdateClick");
		Assert.Equal("5/5", UIManagerSplash.Instance.upgradePowerPanel.maelStromStatusText.text);
		Assert.Equal("5", Db.GetUpdate_Power_Price(8, 4));
		Assert.Equal("5", Db.Get_Playarea_Info(5, 1).Trim());
		Assert.Equal((100000 - 6500).ToString(), Db.GetUserInfo(1, 1));
	}

	[Fact]
	public void MissionsPastFortyOneLoadShowTheirClaimAndChainInPlay()
	{
		var folder = NewFolder();
		Boot(folder);
		Engine.Run(1);
		// Missions 1 to 40 are completed and claimed, 41 is completed but unclaimed, and 42 is
		// current, so after a reboot the badge shows and 42 is loaded.
		for (int id = 1; id <= 41; id++)
			SetMission(id, 2, id <= 40 ? 1 : 0);
		SetMission(42, 1);

		Boot(folder);
		Engine.Run(1);
		Assert.Equal(42, UpdateSQLData.Instance.missionID);
		Assert.True(UIManagerSplash.Instance.splashPanel.claimDetectionRawImage.gameObject.activeSelf);
		Press("SplashPanel.OnStartClick");
		Engine.Frame();
		var missions = MissionManager.Instance;
		Assert.True(missions);
		// Setting the count to the target completes mission 42, chains to 43 and sets the start
		// banner to challengeTexture[9].
		Press("set MissionManager.missionCount " + UpdateSQLData.Instance.missionTarget);
		Engine.Frame();
		Assert.Equal("2", Db.Get_Daily_Mission_Info(4, 42));
		Assert.Equal(43, UpdateSQLData.Instance.missionID);
		Assert.Same(missions.challengeTexture[9], missions.challengeStartRawImage.texture);
	}

	[Fact]
	public void FinishingTheLastMissionSavesItAndStartsNoOther()
	{
		var folder = NewFolder();
		Boot(folder);
		Engine.Run(1);
		// Missions 1 to 79 are completed and claimed and 80 is current; finishing 80 saves state 2
		// and missionID stays at 80.
		for (int id = 1; id <= 79; id++)
			SetMission(id, 2, 1);
		SetMission(80, 1);

		Boot(folder);
		Engine.Run(1);
		Press("SplashPanel.OnStartClick");
		Engine.Frame();
		Press("set MissionManager.missionCount " + UpdateSQLData.Instance.missionTarget);
		Engine.Frame();
		Assert.Equal("2", Db.Get_Daily_Mission_Info(4, 80));
		Assert.Equal(80, UpdateSQLData.Instance.missionID);
		// A new ChallangeInit would give the end banner mission 80's icon.
		var missions = MissionManager.Instance;
		Assert.Same(missions.challengeTexture[0], missions.challengeEndRawImage.texture);
	}

	[Fact]
	public void DatabaseIsCopiedOnTheFirstRunOnly()
	{
		var folder = NewFolder();
		Boot(folder);
		// The first boot copies CarAndCops.db into the folder; the second boot keeps the edited
		// 500 coins rather than copying the file again.
		Assert.True(File.Exists(Path.Combine(folder, "CarAndCops.db")));
		Db.UpdateUserData(1, 500, 0, 0, 0, 0, 0);

		Boot(folder);
		Assert.Equal(500, UpdateSQLData.Instance.T_Coin);
	}
}
