using UnityEngine;

namespace MoreMountains.Tools
{		
	/// <summary>
	/// A list of possible swipe directions that can be tested 
	/// </summary>
	public enum MMPossibleSwipeDirections { Up, Down, Left, Right }
}
