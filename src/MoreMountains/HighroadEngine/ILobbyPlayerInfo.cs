using UnityEngine;

namespace MoreMountains.HighroadEngine
{
	/// <summary>
	/// Interface which holds lobby information for a single player. This is to show name, car selected, and whether the player is ready to play. This 
	/// interface does not determine how the lobby manager organizes the player. 
	/// </summary>
    public interface ILobbyPlayerInfo
    {	
    	/// <summary>
    	/// Every member is get and set, so an implementer's storage can be changed through this
    	/// interface.
    	/// </summary>
    	int Position{ get; set; }
        string Name { get; set; }
        string VehicleName { get; set; }
        int VehicleSelectedIndex{ get; set; }
		bool IsBot{ get; set; }
    }
}
