using UnityEngine;

namespace MoreMountains.Tools
{	
    /// <summary>
	/// Types, simple or with progress
	/// </summary>
	public enum AchievementTypes { Simple, Progress }
}
