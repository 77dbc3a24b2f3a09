using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Handler for when we get an invitation to play with other players.
    /// </summary>
    public delegate void InvitationReceivedDelegate(
        GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
