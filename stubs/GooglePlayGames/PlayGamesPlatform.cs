// Stand-in for the Play Games plugin's platform and the Play Games services behind it: sign-in
// succeeds as a local player, reported scores and achievement progress are kept for the run, and
// the leaderboard and achievements panels are printed from what was kept.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        private readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static void Activate()
        {
            Social.Active = new PlayGamesPlatform();
        }

        public ILocalUser localUser { get; } = new LocalUser();

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!bestScores.TryGetValue(board, out best) || score > best)
                bestScores[board] = score;
            Console.WriteLine("Play Games: score " + score + " sent to leaderboard " + board);
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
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

        private class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                Console.WriteLine("Play Games: signed in as local player");
                callback(true);
            }
        }
    }
}
