using UnityEngine;

namespace MoreMountains.HighroadEngine
{
    /// <summary>
    /// Interface for Lobby managers, simple contract to have the game respond to how a lobby works
    /// </summary>
    public interface IGenericLobbyManager
    {	
        /// <summary>
        /// Read-only here, so each implementer decides its own lobby size.
        /// </summary>
        int MaxPlayers{ get; }
        void ReturnToLobby();
        void ReturnToStartScreen();
    }
}
