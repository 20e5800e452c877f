// Stand-in for the racing-engine asset (MoreMountains.HighroadEngine, MoreMountains.Tools): it drives
// no car. Only the members the game's scripts use; its game is in DRIVING while the play scene runs.
using UnityEngine;

namespace MoreMountains.HighroadEngine
{
	public class DemonstratorManager : MonoBehaviour
	{
		public enum RunningState { DRIVING }

		public static DemonstratorManager Instance;
		public RunningState _gameState = RunningState.DRIVING;
		public GameObject goPlayer;
		public bool IsIntiate;

		void Awake()
		{
			Instance = this;
		}
	}

	public class SolidObstacleParticlesEmitter : MonoBehaviour
	{
		public static int collisinAICount;
	}
}

namespace MoreMountains.Tools
{
	public interface MMEventListenerBase
	{
	}
}
