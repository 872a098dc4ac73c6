// Stand-in for Google Play Games, a sign-in and achievements service that can't be had here:
// signing in always succeeds, and each achievement report is recorded and printed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance;
        public List<string> Reported = new List<string>();
        public bool authenticated { get; private set; }
        string token;

        public static void Activate()
        {
            Instance = new PlayGamesPlatform();
            Social.Active = Instance;
        }

        public ILocalUser localUser { get { return this; } }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            token = Guid.NewGuid().ToString();
            callback(true);
        }

        public string GetToken() { return token; }

        /// <summary>
        /// Always reports success, unlike the real service, whose reports can fail.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Reported.Add(achievementID + " " + progress);
            Console.WriteLine("Google Play: " + achievementID + " at " + progress + "%");
            callback(true);
        }
    }
}
