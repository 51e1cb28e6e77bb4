/*
 * Connects a Unity scene to Google Play Games. Start sizes two icon buttons and signs the user in.
 * On success, it reports the saved "Cash" value as a score and uses the same value to pick one
 * achievement. OnGUI then draws the buttons that open the leaderboard and achievement screens.
 */
using UnityEngine;

using GooglePlayGames;
using GooglePlayGames.BasicApi;

using UnityEngine.SocialPlatforms;

public class LeaderBoard : MonoBehaviour
{
  public string leaderBoardIds;

  private string achievementIds1 = "ACHIEVEMENT_ID_1";
  private string achievementIds2 = "ACHIEVEMENT_ID_2";
  private string achievementIds3 = "ACHIEVEMENT_ID_3";
  private string achievementIds4 = "ACHIEVEMENT_ID_4";
  private string achievementIds5 = "ACHIEVEMENT_ID_5";

  private float screenWidth = 800f;
  private Rect leaderBoardRect;
  private Rect achievementRect;
  private Rect rectDe;

  public float sWidth;
  public GUIStyle gsL;
  public GUIStyle gsA;

  void Start()
  {
    // Scales the inspector size by the screen width relative to an 800-pixel reference. For
    // example, 100 at a width of 1600 becomes 200.
    sWidth *= Screen.width / screenWidth;

    leaderBoardRect = new Rect(10f, 10f, sWidth, sWidth);
    // Mirrors the leaderboard button into the top-right corner, keeping a 10-pixel margin.
    achievementRect = new Rect(Screen.width - sWidth - 10f, 10f, sWidth, sWidth);

    rectDe = new Rect(10f, 10f + sWidth, sWidth, sWidth);

    PlayGamesPlatform.Activate();

    // Reports go out only once sign-in has succeeded; before that the service refuses them.
    Social.localUser.Authenticate((bool success) =>
    {
      if (!success)
        return;

      Social.ReportScore(PlayerPrefs.GetInt("Cash"), leaderBoardIds, (bool reported) =>
      {
      });

      CalculateAchievement();
    });
  }

  private void CalculateAchievement()
  {
    // A missing "Cash" key reads as 0, so no achievement is reported.
    int coin = PlayerPrefs.GetInt("Cash");

    // The chain checks from the highest tier down, so only one achievement is reported. For
    // example, 10000 coins matches only the "> 9000" branch. Exactly 4500 matches nothing.
    if (coin > 22500)
    {
      Social.ReportProgress(achievementIds5, 200f, (bool success) =>
      {
      });
    }
    else if (coin > 18000)
    {
      Social.ReportProgress(achievementIds4, 200f, (bool success) =>
      {
      });
    }
    else if (coin > 13500)
    {
      Social.ReportProgress(achievementIds3, 200f, (bool success) =>
      {
      });
    }
    else if (coin > 9000)
    {
      Social.ReportProgress(achievementIds2, 200f, (bool success) =>
      {
      });
    }
    else if (coin > 4500)
    {
      Social.ReportProgress(achievementIds1, 200f, (bool success) =>
      {
      });
    }
  }

  void OnGUI()
  {
    // The button has no label, so gsL supplies its whole appearance. The button returns true on
    // the click that opens the leaderboard.
    if (GUI.Button(leaderBoardRect, string.Empty, gsL))
    {
      Social.ShowLeaderboardUI();
    }

    if (GUI.Button(achievementRect, string.Empty, gsA))
    {
      Social.ShowAchievementsUI();
    }
  }
}
