using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static player a process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start's scenes on a fresh folder and presses buttons as a person does.</summary>
public abstract class GameTest
{
	protected static string NewFolder()
	{
		return Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
	}

	protected static void Boot(string folder = null)
	{
		Scenes.Boot(folder ?? NewFolder());
	}

	/// <summary>A typed command of the start: a button press, set, wait or hold.</summary>
	protected static void Press(string command)
	{
		Program.Run(command);
	}

	protected static ExistingDBScript Db
	{
		get { return ExistingDBScript.Instance; }
	}

	/// <summary>Boots, waits for the current mission and presses start.</summary>
	protected static void StartRun()
	{
		Boot();
		Engine.Run(1);
		Press("SplashPanel.OnStartClick");
		Engine.Frame();
	}

	protected static void Open(string button)
	{
		Press("SplashPanel." + button);
		Engine.Run(0.1f);
	}

	/// <summary>Saves a mission's state through the game's own update.</summary>
	protected static void SetMission(int id, int isComplete, int isClaim = 0)
	{
		var data = UpdateSQLData.Instance;
		data.GetMissionInfo(id);
		data.UpdateDailyMission(id, data.missionMsg, data.missionTarget, isComplete == 2 ? data.missionTarget : 0, isComplete, data.missionEarned, isClaim, data.missionPowerId, data.missionTypeId);
	}
}
