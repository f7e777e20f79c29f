/*
 * Declares the delegate that handles a received multiplayer invitation, with a flag saying whether
 * to auto-accept it.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Events;

namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(
        GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
        bool shouldAutoAccept);
}
