/*
 * Activates Play Games, then signs the player in from Update two seconds after Start. The static
 * flag, shared by all instances, makes that delayed sign-in run only once. Showing the leaderboard
 * falls back to signing in, while posting reports GlobalData.PlayerScore only when already
 * authenticated.
 */
using UnityEngine;
using System;
using GooglePlayGames;
using UnityEngine.UI;


public class GooglePlayServices : MonoBehaviour {
	bool mWaitingForAuth = false;
	string mStatusText = "Ready.";
	string LeaderboardId = "YOUR_LEADERBOARD_ID";
	private float Reftime;
	private static bool LoggedInstatus=false;


	// Use this for initialization
	void Start () {
		if (!LoggedInstatus) {
			PlayGamesPlatform.Activate ();
			Reftime = Time.time;
		}

	}

	// Update is called once per frame
	void Update () {
		if (!LoggedInstatus) {
			float Second = Time.time - Reftime;
			if (Second > 2.0f) {
				// The flag is set before the call so later frames don't start another sign-in.
				LoggedInstatus = true;
				LogintoGoogleServices ();
			}

		}
	}

	public void ShowLeaderboard(){

		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI();
		} else {
			LogintoGoogleServices();
		}

	}

	public void PostToLeaderboard(){

		int score = GlobalData.PlayerScore;

		if (Social.localUser.authenticated) {
			Social.ReportScore (score, LeaderboardId, (bool success) => {
			});   
		} else {
			// The score is dropped here, not retried.
			Debug.LogWarning("Not reporting score");
		}
		
	}

	void LogintoGoogleServices(){

		if (!Social.localUser.authenticated) {
			mWaitingForAuth = true;
			mStatusText = "Authenticating...";
			Social.localUser.Authenticate((bool success) => {
				// The callback updates status text, which nothing here displays.
				mWaitingForAuth = false;
				if(success) {
					mStatusText = "Welcome " + Social.localUser.userName;
				} else {
					mStatusText = "Authentication failed.";
				}
			});
		}

	}


}
