// Stand-in for the Play Games plugin's platform and the Play Games services behind it: sign-in
// succeeds as a local player when the host next answers it, reports from a player not yet signed
// in are refused, reported scores and achievement progress are kept for the run, and the
// leaderboard and achievements panels are printed from what was kept.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        private bool signedIn;
        private Action<bool> pendingSignIn;
        private readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        private readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static void Activate()
        {
            Social.Active = new PlayGamesPlatform();
        }

        public ILocalUser localUser { get { return this; } }

        public void Authenticate(Action<bool> callback)
        {
            pendingSignIn = callback;
        }

        // Host side: the service answers a sign-in later, not within the call. The host calls
        // this once a frame, and a sign-in begun before it then succeeds.
        public static void AnswerSignIn()
        {
            PlayGamesPlatform platform = Social.Active as PlayGamesPlatform;
            if (platform == null || platform.pendingSignIn == null)
                return;
            Action<bool> callback = platform.pendingSignIn;
            platform.pendingSignIn = null;
            platform.signedIn = true;
            Console.WriteLine("Play Games: signed in as local player");
            callback(true);
        }

        private bool Refused(string report, Action<bool> callback)
        {
            if (signedIn)
                return false;
            Console.WriteLine("Play Games: " + report + " refused, not signed in");
            callback(false);
            return true;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (Refused("score " + score, callback))
                return;
            long best;
            if (!bestScores.TryGetValue(board, out best) || score > best)
                bestScores[board] = score;
            Console.WriteLine("Play Games: score " + score + " sent to leaderboard " + board);
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (Refused("progress on " + achievementID, callback))
                return;
            this.progress[achievementID] = progress;
            Console.WriteLine("Play Games: progress " + progress + " sent for achievement " + achievementID);
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("Play Games leaderboards: " + bestScores.Count);
            foreach (KeyValuePair<string, long> pair in bestScores)
                Console.WriteLine("  " + pair.Key + ": best score " + pair.Value);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("Play Games achievements: " + progress.Count);
            foreach (KeyValuePair<string, double> pair in progress)
                Console.WriteLine("  " + pair.Key + ": " + pair.Value + "%" + (pair.Value >= 100 ? " (unlocked)" : string.Empty));
        }
    }
}
