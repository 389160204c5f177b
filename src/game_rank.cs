/*
 * On a button press, asks the social platform to sign the user in, reports the saved best level
 * "lvmax" as the score, and opens the leaderboard screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class game_rank : MonoBehaviour {
	
	string leaderboardID = "dogandcat";
	public bool loginSuccessful;

	public void btnRank()
	{
		// Sign-in reports back later through its callback; the score report and the leaderboard
		// call below are made right away, without waiting for it.
		AuthenticateUser ();
		PostScoreOnLeaderBoard (PlayerPrefs.GetInt("lvmax"));
        Social.ShowLeaderboardUI ();
	}

	// callback for userLoginSuccess indicator
	private void AuthenticateUser()
	{
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				loginSuccessful = true;
				Debug.Log ("success");
			} else {
				Debug.Log ("unsuccessful");
			}
		});
	}
	
	public void PostScoreOnLeaderBoard(int myScore)
	{
		// A missing "lvmax" reads as 0, so a score of 0 is posted.
		Social.ReportScore (myScore, leaderboardID, (bool success) => {
			if (success) {
				Debug.Log ("score posted");
			} else {
				Debug.Log ("score not posted");
			}
		});
	}
}
