/*
 * Checks the match scene: its setup, stage targets, delivery timing, wickets, the scoreboard,
 * match end and the qualify screen. Tests reach a state through Play.Match and Play.LoseMatch, or
 * through vReach, which writes tournament statics and then reloads the "Cricket" scene. vBowl lets
 * one fast delivery pass with no shot at a chosen pitch x. The assertions then read GlobalData,
 * object names, animator lines, saved PlayerPrefs and the captured console. Play.Menu clears saved
 * prefs and starts a new console capture, so each count covers one run only.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>What the match scene offers, played as a user would.</summary>
public class MatchTests
{
	/// <summary>
	/// These are the scoreboard's six per-ball text objects; "-" marks a ball not yet bowled.
	/// </summary>
	static readonly string[] Balls = { "One", "Two", "Three", "Four", "Five", "Six" };

	[Fact]
	public void MatchSetsUpBothTeamsTheTargetAndTheScoreboard()
	{
		Play.Match("vSelectIndiaTeam");
		string lOpponent = ((MiroNorConsts.TEAMS)GlobalData.TournamentMatches[0]).ToString();
		Assert.All(new[] { "Team1_IND", "Batsman_IND", "Team2_" + lOpponent, "Bowler_" + lOpponent, "PoolMatch" }, o => Assert.True(Play.Shown(o)));
		// The bounds are inclusive: the first pool match sets a target of 5, 6 or 7.
		Assert.InRange(GlobalData.TargetScore, 5, 7);
		Assert.Equal("Target: " + GlobalData.TargetScore, Play.Text("Target"));
		Assert.Equal("Score: 0/0", Play.Text("Score"));
		Assert.All(Balls, b => Assert.Equal("-", Play.Text(b)));
	}

	/// <summary>Loads the given match of the tournament as one reached with those wins, the last one won.</summary>
	static void vReach(int match, int wins)
	{
		// The statics are written before Engine.Load, so the loaded scene builds the match from
		// them.
		GlobalData.TournamentMatchIndex = match;
		GlobalData.MatchWinCount = wins;
		GlobalData.MacthWin = true;
		Engine.Load("Cricket");
	}

	[Theory]
	[InlineData(1, "PoolMatch", 5, 7)]
	[InlineData(2, "PoolMatch", 8, 9)]
	[InlineData(4, "QuarterFinal", 10, 12)]
	[InlineData(5, "SemiFinal", 13, 14)]
	[InlineData(6, "Final", 15, 19)]
	public void TargetAndBannerFollowTheStage(int match, string banner, int low, int high)
	{
		Play.Match();
		vReach(match, 2);
		Assert.True(Play.Shown(banner));
		// This overload passes only when exactly one stage banner is active.
		Assert.Single(new[] { "PoolMatch", "QuarterFinal", "SemiFinal", "Final" }, Play.Shown);
		Assert.InRange(GlobalData.TargetScore, low, high);
	}

	[Fact]
	public void DeliveryStartsOnTheNextBeatAndShowsTheBallOneAndAHalfSecondsLater()
	{
		Play.Match();
		string lBowler = "Bowler_" + (MiroNorConsts.TEAMS)GlobalData.TournamentMatches[0];
		Engine.Hold("space");
		// The key must be held for one frame and then released before the delivery starts.
		Engine.Frame();
		Engine.Release("space");
		Engine.Frame();
		Assert.True(GlobalData.startBowling);
		// BallIndex becomes 1 as soon as the first delivery starts, before the ball is seen.
		Assert.Equal(1, GlobalData.BallIndex);
		Assert.True(Play.Until(() => Play.Line(lBowler).Contains(" !"), 4.1f));
		// The ball is still hidden 1.45 seconds after the bowler's trigger and shown by 1.55
		// seconds, which is the one-and-a-half-second delay.
		Engine.Run(1.45f);
		Assert.False(Play.Shown("Ball"));
		Engine.Run(0.1f);
		Assert.True(Play.Shown("Ball"));
		Assert.True(Play.Until(() => Play.Shown("Ball") == false, 3));
		Assert.False(GlobalData.startBowling);
		// Key 2 picks spin and key 1 picks fast. Each key sets BallerBehaviour, fires the bowler's
		// matching trigger and starts a delivery whose ball shows within 1.6 seconds.
		foreach (var lType in new[] { MiroNorConsts.BALLERTYPE.SPIN, MiroNorConsts.BALLERTYPE.FAST })
		{
			Engine.Hold(lType == MiroNorConsts.BALLERTYPE.SPIN ? "2" : "1");
			Engine.Frame();
			Engine.Release(lType == MiroNorConsts.BALLERTYPE.SPIN ? "2" : "1");
			Assert.Equal((int)lType, MiroNorConsts.BallerBehaviour);
			Assert.Contains(lType == MiroNorConsts.BALLERTYPE.SPIN ? "!Spin" : "!Fast", Play.Line(lBowler));
			Assert.True(Play.Until(() => Play.Shown("Ball"), 1.6f));
			Assert.True(Play.Until(() => Play.Shown("Ball") == false, 3));
		}
	}

	/// <summary>Starts a fast delivery that pitches at the given x.</summary>
	static void vBowl(float x)
	{
		MiroNorConsts.BallerBehaviour = (int)MiroNorConsts.BALLERTYPE.FAST;
		Engine.Call("Controls", "PressReadyButtion");
		Engine.Frame();
		Play.Find("BallTarget").transform.position = new Vector3(x, 0, -3.3f);
		Play.Until(() => Play.Shown("Ball"), 6);
		// No button is pressed, so the ball runs its whole path until it is hidden.
		Play.Until(() => Play.Shown("Ball") == false, 3);
	}

	[Fact]
	public void BallInLineWithTheStumpsTakesAWicket()
	{
		Play.Match();
		vBowl(-0.1f);
		Engine.Frame();
		Assert.Equal(1, GlobalData.WicketsLost);
		Assert.True(Play.Shown("OutBanner"));
		Assert.Contains("!Out", Play.Line("Umpire"));
		// After 1.1 seconds the first scoreboard text reads "W", and the score line counts the
		// wicket as "0/1".
		Engine.Run(1.1f);
		Assert.Equal("W", Play.Text("One"));
		Assert.Equal("Score: 0/1", Play.Text("Score"));
	}

	[Fact]
	public void ScoreboardShowsEachBallWithinASecond()
	{
		Play.Match();
		// An x of 0.45 misses the stumps, so the ball counts as a dot and shows "0" in the first
		// text only.
		vBowl(0.45f);
		Engine.Run(1.05f);
		Assert.Equal(0, GlobalData.WicketsLost);
		Assert.Equal("0", Play.Text("One"));
		Assert.Equal("-", Play.Text("Two"));
	}

	[Fact]
	public void LostMatchShowsItsBannerScoresTheStageAndSavesAndPostsTheBestScore()
	{
		Play.Match();
		Play.LoseMatch();
		Assert.Equal(1, Play.Count("Flurry event: PoolMatch LowDiff Loss"));
		// Losing the first pool match scores 25, saves the same value under ScoreKey, and moves
		// the tournament on to index 1.
		Assert.Equal(25, GlobalData.PlayerScore);
		Assert.Equal(25, PlayerPrefs.GetInt(GlobalData.ScoreKey));
		Assert.Equal(1, GlobalData.TournamentMatchIndex);
		Assert.True(GlobalData.tournamentOnGoing);
		// At the first start, after the match, and at the menu again.
		Assert.Equal(3, Play.Count("Interstitial ad shown: YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID"));
		Engine.Call("GooglePlayServices", "ShowLeaderboard");
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: LocalPlayer ", Play.Output.ToString());
	}

	[Theory]
	[InlineData(1, 100, 25, "PoolMatch LowDiff")]
	[InlineData(2, 200, 50, "PoolMatch HighDiff")]
	[InlineData(4, 500, 125, "QuarterFinal")]
	[InlineData(5, 800, 200, "SemiFinal")]
	[InlineData(6, 1000, 250, "Final")]
	public void FinishedMatchScoresItsStageAndAWonFinalSavesATournamentWin(int match, int win, int loss, string stage)
	{
		// Both results are played from a fresh Play.Match. Prefs and the console capture are reset
		// each time, so each event count is 1 and TourWinKey starts at 0.
		foreach (bool lWon in new[] { true, false })
		{
			Play.Match();
			vReach(match, 2);
			GlobalData.MacthWin = lWon;
			// Pausing after writing MacthWin makes the scene finish the match within 1.1 seconds
			// using that result.
			GlobalData.GamePaused = true;
			Engine.Run(1.1f);
			Assert.Equal(lWon ? win : loss, GlobalData.PlayerScore);
			Assert.Equal(1, Play.Count("Flurry event: " + stage + (lWon ? " Win" : " Loss")));
			// Only a won match 6, the final, saves a tournament win; every other case leaves the
			// key at 0.
			Assert.Equal(lWon && match == 6 ? 1 : 0, PlayerPrefs.GetInt(GlobalData.TourWinKey));
		}
	}

	/// <summary>
	/// Each row gives the match index, wins so far, the analytics event, the active qualify objects
	/// in order, and whether the tournament continues. For example, losing match 3 with 2 wins
	/// still qualifies, but with 1 win it does not.
	/// </summary>
	[Theory]
	[InlineData(3, 2, "Qualify For Quarter Final", "QualifyYes QualifyQuarterFinal QualifyFor", true)]
	[InlineData(3, 1, "Disqualify For Quarter Final", "QualifyNo QualifyQuarterFinal QualifyFor", false)]
	[InlineData(4, 2, "Disqualify For Semi Final", "QualifyNo QualifySemiFinal QualifyFor", false)]
	[InlineData(5, 3, "Disqualify For Final", "QualifyNo QualifyFinal QualifyFor", false)]
	public void QualifyScreenTellsTheNextStageThenAnAdLeadsBackToTheMenu(int match, int wins, string analytics, string shown, bool goesOn)
	{
		Play.Match();
		vReach(match, wins);
		Play.LoseMatch();
		Assert.Equal(1, Play.Count("Flurry event: " + analytics));
		// Active names are joined in this fixed order, so the expected string must list them in
		// the same order.
		Assert.Equal(shown, string.Join(" ", new[] { "QualifyYes", "QualifyNo", "QualifyQuarterFinal", "QualifySemiFinal", "QualifyFinal", "QualifyTournamentEnd", "QualifyFor" }.Where(q => Play.Find(q).activeSelf)));
		Assert.Equal(goesOn, GlobalData.tournamentOnGoing);
		// A continuing tournament moves to the next match, while a tournament that ends resets the
		// index to 0.
		Assert.Equal(goesOn ? match + 1 : 0, GlobalData.TournamentMatchIndex);
		Assert.True(Play.Until(() => Engine.SceneName == "MenuScene", 5));
	}

	[Fact]
	public void UmpireSignalsOnKeysAndTheCrowdAnimatesWhileItsKeyIsHeld()
	{
		Play.Match();
		string[] lSignals = { "Six", "Four", "NoBall", "Out", "Wide" };
		// Keys 1 to 5 map in order to the umpire signals Six, Four, NoBall, Out and Wide.
		for (int i = 0; i < 5; i++)
		{
			Engine.Hold((i + 1).ToString());
			Engine.Frame();
			Engine.Release((i + 1).ToString());
			Assert.Contains("!" + lSignals[i], Play.Line("Umpire"));
		}
		Assert.Contains("hidden", Play.Line("Crowd"));
		Engine.Hold("space");
		Engine.Run(1);
		Assert.DoesNotContain("hidden", Play.Line("Crowd"));
		Engine.Release("space");
		// The crowd stays animated for 4.9 seconds after the key is released and is hidden by 5.1
		// seconds, roughly a five-second hold-over.
		Engine.Run(4.9f);
		Assert.DoesNotContain("hidden", Play.Line("Crowd"));
		Engine.Run(0.2f);
		Assert.Contains("hidden", Play.Line("Crowd"));
	}
}
