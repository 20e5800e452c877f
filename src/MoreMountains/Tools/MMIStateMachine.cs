using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.Events;

namespace MoreMountains.Tools
{	
	/// <summary>
	/// State machine interface
	/// </summary>
	public interface MMIStateMachine
	{
		/// <summary>
		/// Settable through the interface, so callers can switch event triggering without the
		/// concrete type.
		/// </summary>
		bool TriggerEvents { get;set; }
	}
}
