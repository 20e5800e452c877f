/*
 * One-member contract, SetPlayerName, for handing a vehicle a name.
 */
using UnityEngine;

namespace MoreMountains.HighroadEngine
{	
	public interface INetworkVehicle
	{
		void SetPlayerName(string value);
	}
}
