using UnityEngine;

namespace MoreMountains.Tools
{	
	/// <summary>
	/// A generic interface to create MMEventListeners
	/// </summary>
	public interface MMEventListener<T> : MMEventListenerBase
	{
		/// <summary>
		/// Deals with the MMGameEvent event as it's a C# event
		/// </summary>
		/// <param name="eventType">C# event.</param>
		void OnMMEvent(T eventType);		
	}
}
