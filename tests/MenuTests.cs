/*
 * Checks the menu scene: its panels, team selection and tournament draw, loading screens, return
 * from a match, house ads, sign-in, ads, analytics and settings widgets. Each test starts from
 * Play.Menu or Play.Match and calls menu handlers by name through Engine.Call. Panels are mostly
 * checked through the animator's isHidden bool rather than the active state. vAssertButtons checks
 * that the three main buttons are hidden while a panel is open and shown again once it closes.
 * Timing is checked by running Engine.Run in slices around each expected moment.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>What the menu scene offers, played as a user would.</summary>
public class MenuTests
{
	static readonly string[] Buttons = { "Resume", "Start", "SettingsButton" };

	/// <summary>
	/// Passes only when every main button's animator isHidden bool equals the given value.
	/// </summary>
	static void vAssertButtons(bool hidden)
	{
		Assert.All(Buttons, b => Assert.Equal(hidden, Play.Hidden(b)));
	}

	[Fact]
	public void MenuOpensWithItsButtonsAndOneHouseAd()
	{
		Play.Menu();
		Assert.All(Buttons, b => Assert.True(Play.Shown(b)));
		vAssertButtons(false);
		Assert.True(Play.Hidden("SelectTeam"));
		// The side menu starts open, with its content panel anchored 300 units down.
		Assert.Equal(-300, ((RectTransform)Play.Find("ContentPanel").transform).anchoredPosition.y);
		Assert.False(Play.Shown("Info"));
		Assert.False(Play.Shown("Achievement"));
		// The exclusive-or passes only when exactly one of the two house ads is showing.
		Assert.True(Play.Shown("ShooterAd") ^ Play.Shown("SelfieAd"));
		Assert.False(Play.Shown("CricketAd"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void InfoOpensAndClosesToTheButtons()
	{
		Play.Menu();
		Engine.Call("Menu", "OpenInfo");
		Assert.True(Play.Shown("Info"));
		vAssertButtons(true);
		Engine.Call("Menu", "CloseInfo");
		Assert.False(Play.Shown("Info"));
		vAssertButtons(false);
	}

	[Fact]
	public void SettingsOpenAndClose()
	{
		Play.Menu();
		Engine.Call("Menu", "OpenSettings");
		Assert.False(Play.Hidden("Settings"));
		vAssertButtons(true);
		Engine.Call("Menu", "CloseSettings");
		Assert.True(Play.Hidden("Settings"));
		vAssertButtons(false);
	}

	[Fact]
	public void GearTogglesTheSideMenu()
	{
		Play.Menu();
		Engine.Call("Menu", "ToggleMenu");
		Assert.True(Play.Hidden("ContentPanel"));
		Assert.True(Play.Hidden("Gear"));
		Engine.Call("Menu", "ToggleMenu");
		Assert.False(Play.Hidden("ContentPanel"));
		Assert.False(Play.Hidden("Gear"));
	}

	[Fact]
	public void AchievementsShowTheSavedWinsAsTwoDigits()
	{
		Play.Menu();
		PlayerPrefs.SetInt(GlobalData.TourWinKey, 37);
		// The menu is reloaded so it reads the value saved in prefs just before.
		Engine.Load("MenuScene");
		Engine.Call("Menu", "OpenAchievement");
		Assert.True(Play.Shown("Achievement"));
		// The range yields Low0, High0, Low1 and so on, so a saved 37 gives High3 before Low7 in
		// the result.
		Assert.Equal(new[] { "High3", "Low7" }, Enumerable.Range(0, 10).SelectMany(i => new[] { "Low" + i, "High" + i }).Where(Play.Shown));
		Engine.Call("Menu", "CloseAchievement");
		Assert.False(Play.Shown("Achievement"));
		vAssertButtons(false);
	}

	[Fact]
	public void TeamSelectOpensAndCloses()
	{
		Play.Menu();
		Engine.Call("Menu", "OpenSelectTeam");
		Assert.False(Play.Hidden("SelectTeam"));
		vAssertButtons(true);
		Engine.Call("Menu", "CloseSelectTeam");
		Assert.True(Play.Hidden("SelectTeam"));
		// The CricketUI handlers switch the SelectTeam object's active state, whereas the Menu
		// handlers drive its animator bool.
		Engine.Call("CricketUI", "CloseSelectTeam");
		Assert.False(Play.Shown("SelectTeam"));
		Engine.Call("CricketUI", "OpenSelectTeam");
		Assert.True(Play.Shown("SelectTeam"));
	}

	[Fact]
	public void SelectingATeamDrawsItsTournamentAndLoadsTheMatchAfterTwoLoadingScreens()
	{
		Play.Menu();
		Engine.Call("Menu", "vSelectIndiaTeam");
		Assert.Equal(MiroNorConsts.TEAMS.IND, GlobalData.CurrentSelectedTeam);
		// The tournament is drawn at once, before any loading screen appears.
		Play.AssertSchedule(MiroNorConsts.TEAMS.IND);
		vAssertButtons(true);
		// Loading1 shows from about 0.9 to 1.1 seconds, then Loading2. The scene changes between
		// 1.9 and 2.2 seconds, which is why Play.Match waits 2.1 seconds.
		Engine.Run(0.9f);
		Assert.True(Play.Shown("Loading1"));
		Engine.Run(0.2f);
		Assert.False(Play.Shown("Loading1"));
		Assert.True(Play.Shown("Loading2"));
		Engine.Run(0.8f);
		Assert.Equal("MenuScene", Engine.SceneName);
		Engine.Run(0.3f);
		Assert.Equal("Cricket", Engine.SceneName);
	}

	[Fact]
	public async System.Threading.Tasks.Task EveryTeamDrawsAWholeTournamentEveryTime()
	{
		Play.Menu();
		// Fragments are listed in enum order, so fragment i must select TEAMS value i.
		string[] lHandlers = { "Australia", "India", "Pakistan", "SriLanka", "SouthAfrica", "England", "NewzLand", "WestIndies", "Bangladesh", "Zimbabve", "Afghan", "Netherland", "UAE_", "Irland" };
		// The 1,400 draws run on a worker task so they can be timed out.
		var lDraws = System.Threading.Tasks.Task.Run(() =>
		{
			for (int i = 0; i < 100; i++)
			{
				for (int lTeam = 0; lTeam < lHandlers.Length; lTeam++)
				{
					Engine.Call("Menu", "vSelect" + lHandlers[lTeam] + "Team");
					Assert.Equal((MiroNorConsts.TEAMS)lTeam, GlobalData.CurrentSelectedTeam);
					Play.AssertSchedule((MiroNorConsts.TEAMS)lTeam);
				}
			}
		});
		// A draw that never returns fails the test after 20 seconds instead of hanging it.
		Assert.Same(lDraws, await System.Threading.Tasks.Task.WhenAny(lDraws, System.Threading.Tasks.Task.Delay(20000)));
		// Awaiting the finished task rethrows any assertion that failed inside it.
		await lDraws;
	}

	[Fact]
	public void ResumeNextMatchAndRestartLoadTheMatchOfTheTournament()
	{
		Play.Match();
		Play.LoseMatch();
		Assert.Equal(1, GlobalData.TournamentMatchIndex);
		Engine.Call("Menu", "vPlayNextMatch");
		Assert.True(Play.Hidden("WonLost"));
		Engine.Run(2.1f);
		// The loaded match is against the second drawn opponent, because the lost first match
		// moved the index to 1.
		Assert.True(Play.Shown("Team2_" + (MiroNorConsts.TEAMS)GlobalData.TournamentMatches[1]));
		Engine.Load("MenuScene");
		Engine.Call("Menu", "ResumeGame");
		Engine.Run(2.1f);
		Assert.Equal("Cricket", Engine.SceneName);
		Assert.Equal(1, GlobalData.TournamentMatchIndex);
		Engine.Load("MenuScene");
		Engine.Call("Menu", "vRestartTournament");
		Assert.Equal(0, GlobalData.TournamentMatchIndex);
		// The restart draws a new tournament for the team that Play.Match chose by default.
		Play.AssertSchedule(MiroNorConsts.TEAMS.AUS);
		Engine.Run(2.1f);
		Assert.Equal("Cricket", Engine.SceneName);
	}

	[Fact]
	public void BackFromAMatchTheWonLostDialogOpensAndInfoReturnsToIt()
	{
		Play.Match();
		Play.LoseMatch();
		Assert.Equal("MenuScene", Engine.SceneName);
		Assert.False(Play.Hidden("WonLost"));
		Assert.True(Play.Shown("Lost"));
		Assert.False(Play.Shown("Won"));
		Assert.False(Play.Shown("Resume"));
		Engine.Call("Menu", "OpenInfo");
		Engine.Call("Menu", "CloseInfo");
		Assert.False(Play.Hidden("WonLost"));
		Assert.False(Play.Shown("Resume"));
		Engine.Call("Menu", "CloseWonLost");
		Assert.True(Play.Hidden("WonLost"));
		Assert.False(Play.Shown("Lost"));
		// Closing the dialog brings Resume back, since a tournament is still running.
		Assert.True(Play.Shown("Resume"));
		vAssertButtons(false);
	}

	[Fact]
	public void HouseAdsOpenTheirStorePagesAndLogAnEventEach()
	{
		Play.Menu();
		foreach (string lGame in new[] { "Shooter", "Selfie", "Cricket" })
		{
			Engine.Call("Menu", "Open" + lGame + "GameAd");
			Engine.Frame();
			// Each house ad logs exactly one store-page open and one click event of its own.
			Assert.Equal(1, Play.Count("Open URL: market://details?id=com.example." + lGame.ToLower() + "game"));
			Assert.Equal(1, Play.Count("Flurry event: " + lGame + " House ad clicked"));
		}
	}

	[Fact]
	public void PlayerSignsInAfterTwoSecondsAndTheLeaderboardShows()
	{
		Play.Menu();
		// Sign-in happens after 2 seconds, so 2.1 seconds are run before checking.
		Engine.Run(2.1f);
		Assert.True(Social.localUser.authenticated);
		Engine.Call("GooglePlayServices", "ShowLeaderboard");
		Assert.Equal(1, Play.Count("Leaderboard shown"));
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		Play.Menu();
		Engine.Call("Quit", "Quit");
		Assert.True(Engine.QuitRequested);
		Assert.Equal(1, Play.Count("Application quit"));
	}

	[Fact]
	public void SettingsWidgetsShowTheSliderColourTheLightAndModelToggleAndTilt()
	{
		Play.Menu();
		// Slider 0.256 is 25.6 percent, which is rounded to 26 in the label.
		Engine.Call("VolumeLabel", "UpdateLabel", "0.256");
		Assert.Equal("26%", Play.Text("VolumeLabel"));
		Engine.Call("Light", "SetRed", "0.5");
		// SetRed changes only the red channel, leaving green, blue and alpha at 1.
		Assert.Equal(new Color(0.5f, 1, 1, 1), Play.Find("Light").GetComponent<Light>().color);
		Engine.Call("Model", "SetBlue", "0.25");
		Assert.Equal(new Color(1, 1, 0.25f, 1), Play.Find("Model").GetComponent<Renderer>().material.color);
		Engine.Call("Model", "OnPointerClick");
		Assert.NotEqual(new Color(1, 1, 0.25f, 1), Play.Find("Model").GetComponent<Renderer>().material.color);
		// A click changes the colour but keeps it opaque.
		Assert.Equal(1, Play.Find("Model").GetComponent<Renderer>().material.color.a);
		Engine.Call("Tips", "ToggleActive");
		Assert.False(Play.Shown("Tips"));
		Engine.Call("Tips", "ToggleActive");
		Assert.True(Play.Shown("Tips"));
		// Holding the pointer at the top-right corner for 2 seconds tilts the canvas to a negative
		// x and a positive y rotation.
		Engine.Pointer(Screen.width, Screen.height);
		Engine.Run(2);
		var lRotation = Play.Find("Canvas").transform.localRotation;
		Assert.True(lRotation.x < 0 && lRotation.y > 0);
	}

	[Fact]
	public void StartupAdShowsAndARequestThatNeverFillsIsRetriedAndReported()
	{
		Play.Menu();
		Engine.Run(0.1f);
		Assert.Equal(1, Play.Count("Interstitial ad shown: YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID"));
		GoogleMobileAds.Api.InterstitialAd.NoFill = true;
		Engine.Load("MenuScene");
		Engine.Run(14.9f);
		// With no fill, the double-failure event is not logged at 14.9 seconds but is logged once
		// by 15.1 seconds.
		Assert.Equal(0, Play.Count("Flurry event: Ad not received from Admob for two consecutive request"));
		Engine.Run(0.2f);
		Assert.Equal(1, Play.Count("Flurry event: Ad not received from Admob for two consecutive request"));
		GoogleMobileAds.Api.InterstitialAd.NoFill = false;
		Engine.Run(5.2f);
		// The count of 2 is the startup ad plus the retried one. The reload does not start a new
		// console capture, so the first ad is still counted.
		Assert.Equal(2, Play.Count("Interstitial ad shown: YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID"));
	}

	[Fact]
	public void AnalyticsKeepASessionForEachSceneAndLogEachEventOnce()
	{
		Play.Match();
		// One session is started for the menu and one for the match, and the menu's session is
		// ended when it is left.
		Assert.Equal(2, Play.Count("Flurry session started: YOUR_FLURRY_API_KEY"));
		Assert.Equal(1, Play.Count("Flurry session ended"));
		Assert.Equal(1, Play.Count("Flurry event: PoolMatch LowDiff Started"));
	}

	[Fact]
	public void SpritesFitTheScreenAndTheCameraView()
	{
		Play.Menu();
		Assert.Equal(new Vector3(1280f / 1440, 720f / 761, 1), Play.Find("Background").transform.localScale);
		Assert.Equal(new Vector2(2 * (16f / 9 * 10) / 13.32618f, 3), ((RectTransform)Play.Find("Title").transform).anchoredPosition);
	}
}
