/*
 * Drives the play scene: starts a run from the menu, then fires UIManager and MissionManager
 * commands, holds keys and advances time, checking HUD text, saved user and mission rows, spawned
 * objects and physics values. StartRun and Boot reset the shared engine for each test. Some tests
 * exercise components outside the run flow, such as the floating button, the wheel and the
 * material factory, reading their state after set amounts of engine time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MoreMountains.HighroadEngine;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void PlaySceneShowsHintStocksHeartAndTheScreenshot()
	{
		Boot();
		// These values are set before start so that the play scene reads them on load; HeartLife 4
		// shows the fourth heart and sets the collision count to 4.
		PlayerPrefs.SetInt("HeartLife", 4);
		UpdateSQLData.Instance.T_Missile = 7;
		UpdateSQLData.Instance.T_Bomb = 3;
		Engine.Run(1);
		Press("SplashPanel.OnStartClick");
		Engine.Frame();
		var ui = UIManager.Instance;
		Assert.Equal("7", ui._missileCountText.text);
		Assert.Equal("3", ui._boomCountText.text);
		Assert.True(ui._playAreaPanel.heartt4.gameObject.activeSelf);
		Assert.Equal(4, SolidObstacleParticlesEmitter.collisinAICount);
		Assert.True(BGSound.Instance.PlayAreaSound.isPlaying);
		Assert.False(BGSound.Instance.BackGroundSound.isPlaying);
		Assert.False(ui.GoTumb.activeSelf);

		Engine.Run(2.1f);
		Assert.True(ui.GoTumb.activeSelf && ui.GoRing.activeSelf);
		Engine.Run(14);
		var shot = Assert.IsType<Texture2D>(ui.captureImg.texture);
		Assert.Equal(Engine.ScreenWidth, shot.width);
		Assert.Equal(Engine.ScreenHeight, shot.height);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, ui.fileName)));

		// The hint shows on the first run only.
		SceneManager.LoadScene("LoadingScreen");
		Engine.Run(2.1f);
		Assert.False(UIManager.Instance.GoTumb.activeSelf);
	}

	[Fact]
	public void RunEventsShowAndSaveCoinsExperienceMissilesAndBombs()
	{
		StartRun();
		var ui = UIManager.Instance;
		for (int i = 0; i < 3; i++)
			Press("UIManager.updateCoin");
		Assert.Equal("3", ui._coinText.text);

		Press("set UIManager.expINT 504.6");
		Press("UIManager.updateEXP");
		// The experience text rounds 504.6 up to 505, while the saved user row holds 504.
		Assert.Equal("505", ui._expText.text);
		Assert.True(DemonstratorManager.Instance.IsIntiate);

		Press("UIManager.updateMissile 1");
		Assert.Equal("1", ui._missileCountText.text);
		// User row fields, in order: id, coins, experience, missiles, bombs, then two more; the
		// run's 3 coins are already saved here.
		Assert.Equal("1,3,504,1,0,0,0", Db.ds.GetUser(1).ToString());

		Press("UIManager.updateBoom 1");
		Press("UIManager.updateBoom 1");
		Press("UIManager.updateBoom 0");
		// Two calls with 1 and one with 0 leave a bomb count of 1, both on screen and in the saved
		// row.
		Assert.Equal("1", ui._boomCountText.text);
		// Four saves in the run, and its three coins are saved once.
		Assert.Equal("1,3,504,1,1,0,0", Db.ds.GetUser(1).ToString());
	}

	[Fact]
	public void DailyChallengesCompleteSaveAndStartTheNext()
	{
		StartRun();
		var missions = MissionManager.Instance;
		Engine.Run(19);
		// Column 4 is the mission state: mission 1 (survive 20 seconds) is still 1 at 19 s,
		// becomes 2 at 20 s with progress 20 in column 3, and mission 2 becomes current.
		Assert.Equal("1", Db.Get_Daily_Mission_Info(4, 1));
		Engine.Run(1);
		Assert.Equal("2", Db.Get_Daily_Mission_Info(4, 1));
		Assert.Equal("20", Db.Get_Daily_Mission_Info(3, 1));
		Assert.Equal("1", Db.Get_Daily_Mission_Info(4, 2));
		Assert.Equal(3, UpdateSQLData.Instance.missionPowerId);

		// The coin challenge counts this run's coins.
		int target = UpdateSQLData.Instance.missionTarget;
		// One coin short of the target keeps mission 2 in progress; the final coin completes it
		// and makes mission 3 current.
		for (int i = 1; i < target; i++)
			Press("UIManager.updateCoin");
		Engine.Frame();
		Assert.Equal("1", Db.Get_Daily_Mission_Info(4, 2));
		Press("UIManager.updateCoin");
		Engine.Frame();
		Assert.Equal("2", Db.Get_Daily_Mission_Info(4, 2));
		Assert.Equal("1", Db.Get_Daily_Mission_Info(4, 3));

		// The heart challenge spawns a heart near the car and points the indicator at it.
		Assert.Null(missions.TI.m_targetIconOffScreen);
		Engine.Run(1.2f);
		var heart = missions.TI.m_targetIconOffScreen;
		Assert.Matches(@"^heartShape\d\(Clone\)$", heart.name);
		var car = DemonstratorManager.Instance.goPlayer.transform.position;
		var at = heart.transform.position;
		Assert.Equal(1.3f, at.y);
		// The heart sits at a height of 1.3, and its larger horizontal offset from the car lies
		// between 50 and 74.
		Assert.InRange(Math.Max(Math.Abs(at.x - car.x), Math.Abs(at.z - car.z)), 50, 74);

		heart.SetActive(false);
		Press("MissionManager.resetMissionObject " + heart.name);
		Engine.Run(0.6f);
		// A reset heart is reactivated at a different position within 0.6 s.
		Assert.True(heart.activeSelf);
		Assert.NotEqual(at, heart.transform.position);

		// The next survival challenge, 8, counts its own seconds from 0.
		foreach (int count in new[] { 2, 100, 3, 20, 2 })
		{
			// Each value, followed by a frame, finishes one of missions 3 to 7 in turn, so five
			// values bring the run to mission 8.
			Press("set MissionManager.missionCount " + count);
			Engine.Frame();
		}
		Engine.Run(1);
		Assert.Equal(8, UpdateSQLData.Instance.missionID);
		Assert.Equal("1", Db.Get_Daily_Mission_Info(4, 8));
		Assert.Equal("1", missions.guiText1.text);
	}

	[Fact]
	public void FloatingButtonFitsItsColliderAndDriftsOnItsTimer()
	{
		Boot();
		var button = GameObject.Find("FloatingButton");
		// The collider is sized to 200 by 100.
		Assert.Equal(new Vector2(200, 100), button.GetComponent<BoxCollider2D>().size);

		var drift = button.GetComponent<ConstantForce2D>();
		float speed = button.GetComponent<CForce>().speed;
		var forces = new HashSet<Vector2>();
		for (int i = 0; i < 6; i++)
		{
			Engine.Run(1);
			forces.Add(drift.force);
			// Every second each force component is -speed, 0 or speed and never both zero; over
			// six seconds at least two different forces appear.
			Assert.Contains(drift.force.x, new[] { -speed, 0, speed });
			Assert.Contains(drift.force.y, new[] { -speed, 0, speed });
			Assert.NotEqual(new Vector2(0, 0), drift.force);
		}
		Assert.True(forces.Count > 1);
	}

	[Fact]
	public void WheelSpinsWithTheUpKeyAndSetsItsMotionAmount()
	{
		StartRun();
		var wheel = GameObject.Find("Wheel");
		var body = wheel.GetComponent<Rigidbody>();
		var motion = wheel.GetComponent<ExampleWheelController>().motionVectorRenderer.material;
		int id = Shader.PropertyToID("_MotionAmount");

		Press("hold UpArrow 0.1");
		// Holding Up for 0.1 s gives an x spin of -10 and a motion amount of 0.1; two more seconds
		// cap the spin magnitude at 100 and the amount at 0.25; Down for 0.1 s brings x back to
		// -90.
		Assert.Equal(-10, body.angularVelocity.x, 3);
		Assert.Equal(0.1f, motion.GetFloat(id), 3);
		Press("hold UpArrow 2");
		Assert.Equal(100, body.angularVelocity.magnitude, 3);
		Assert.Equal(0.25f, motion.GetFloat(id), 3);
		Press("hold DownArrow 0.1");
		Assert.Equal(-90, body.angularVelocity.x, 3);
	}

	[Fact]
	public void MaterialFactoryKeepsOneMaterialPerShaderAndDisposeDestroysThem()
	{
		// No scene is needed, so the engine is only reset rather than booted.
		Engine.Reset();
		var factory = new MaterialFactory();
		var bloom = factory.Get("Hidden/Post FX/Bloom");
		// The same shader name returns the cached material, while an empty name throws
		// ArgumentException.
		Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
		Assert.Equal("PostFX - Bloom", bloom.name);
		Assert.Equal(HideFlags.DontSave, bloom.hideFlags);
		Assert.Throws<ArgumentException>(() => factory.Get(""));

		factory.Dispose();
		Engine.Frame();
		// Destruction shows only after a frame; a Get call afterwards builds a new material.
		Assert.False(bloom);
		Assert.NotSame(bloom, factory.Get("Hidden/Post FX/Bloom"));
	}

	[Fact]
	public void BackgroundSoundKeepsOneInstanceAcrossSceneLoads()
	{
		Boot();
		var sound = BGSound.Instance;
		Engine.Run(1);
		Press("SplashPanel.OnStartClick");
		Assert.True(sound);
		Assert.Same(sound, BGSound.Instance);

		SceneManager.LoadScene("Menu");
		Engine.Frame();
		Assert.Same(sound, BGSound.Instance);
		// Loading the menu again leaves exactly one BGSound, the first instance, after a frame.
		Assert.Single(Engine.Objects.SelectMany(o => o.GetComponents<BGSound>()));
	}
}
