// Stand-in for Google Play Games (GooglePlayGames), a sign-in service that no registry serves: it signs the local
// user in, and keeps each achievement's steps beside the scores in Social.
using System;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    public enum SignInStatus
    {
        Success,
        Canceled,
        InternalError
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public void Authenticate(Action<SignInStatus> callback)
        {
            Social.localUser.authenticated = true;
            Console.WriteLine("[play] signed in");
            callback(SignInStatus.Success);
        }

        public void IncrementAchievement(string achievementId, int steps, Action<bool> callback)
        {
            double value;
            Social.reported.TryGetValue(achievementId, out value);
            Social.Report(achievementId, value + steps, callback);
        }
    }
}
