/*
 * Sets up the ads service when the object starts. Each call to showADS plays a "video" ad on every
 * third call, counting calls in the saved "ads" preference. The ad's outcome comes back to
 * HandleShowResult, which only logs it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ads_loading : MonoBehaviour {
	private float ccTime;
		
	private string gameId = "YOUR_UNITY_ADS_GAME_ID";
	void Start ()
	{
		// Runs once when the object starts, so later Show calls can use the service.
		Advertisement.Initialize (gameId);
	}
	public void showADS()
	{
		// The count is read before it is bumped, so stored values 0, 1, 2, 3 show, skip, skip,
		// show; a missing key reads as 0, so the very first call shows an ad.
		if (PlayerPrefs.GetInt ("ads") % 3 == 0)
		{	
			ShowAd ();
		}
		
		PlayerPrefs.SetInt ("ads", PlayerPrefs.GetInt ("ads") + 1);
		Debug.Log ("adsnum " + PlayerPrefs.GetInt ("ads"));
	}
	void ShowAd ()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;

		Advertisement.Show("video",options);
		Debug.Log ("SHOW ADSDSDS");
	}
	
	/// <summary>
	/// No branch grants anything; each result only writes a log line.
	/// </summary>
	void HandleShowResult (ShowResult result)
	{
		if(result == ShowResult.Finished) {
			Debug.Log("Video completed - Offer a reward to the player");
		
		}else if(result == ShowResult.Skipped) {
			Debug.LogWarning("Video was skipped - Do NOT reward the player");
			
		}else if(result == ShowResult.Failed) {
			Debug.LogError("Video failed to show");
		}
	}
}
