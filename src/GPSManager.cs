using UnityEngine;

public class GPSManager : SingletonGame<GPSManager>
{
    /// <summary>
    /// Signs the local player in, then shows the leaderboard when that succeeds.
    /// </summary>
    public void AuthenticateAndShowLeaderBoard()
    {
        Social.localUser.Authenticate(success =>
        {
            if (success)
            {
                Social.ShowLeaderboardUI();
            }
        });
    }
}
