/*
 * Plays shots through the same handlers the on-screen buttons call. Each test starts a fresh menu
 * and match with Play.Match, then uses vShot for a delivery and one button press. It then checks
 * the shared static GlobalData, scene objects and the umpire's animator line. Time only moves when
 * the test calls Engine.Frame, Engine.Run or Play.Until, so every wait is explicit.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>Batting, played with the Left, Right and Up buttons as a user would.</summary>
public class BattingTests
{
	/// <summary>Bowls a fast ball pitched in line with the stumps and presses the button once the ball is that near the batsman.</summary>
	static void vShot(string button, float distance)
	{
		// Writing the bowler type before the ready press fixes the delivery, so each test's
		// distance threshold is measured against the same kind of ball.
		MiroNorConsts.BallerBehaviour = (int)MiroNorConsts.BALLERTYPE.FAST;
		Engine.Call("Controls", "PressReadyButtion");
		Engine.Frame();
		// An x of -0.1 is the pitch point that takes a wicket in MatchTests when no shot is
		// played, so a press that fails to play a shot loses a wicket.
		Play.Find("BallTarget").transform.position = new Vector3(-0.1f, 0, -3.3f);
		Play.Until(() => Play.Shown("Ball"), 6);
		// The name is built from the selected team's enum name, for example "Batsman_IND" after
		// vSelectIndiaTeam.
		var lBatsman = Play.Find("Batsman_" + GlobalData.CurrentSelectedTeam).transform;
		// The wait gives up after 3 seconds, and the button is pressed whether or not the ball
		// came that close.
		Play.Until(() => Vector3.Distance(lBatsman.position, Play.Find("Ball").transform.position) < distance, 3);
		Engine.Call("Controls", button);
		Engine.Frame();
	}

	[Fact]
	public void SixFliesTheHitBallInTheFieldViewShowsItsBannerAndTakesNoWicket()
	{
		Play.Match();
		vShot("PressUpButtion", 0.5f);
		Assert.True(GlobalData.shotPlayed);
		Assert.Equal(6, GlobalData.CurrentScore);
		Assert.True(Play.Shown("AnimCamera"));
		Assert.False(Play.Shown("MatchCamera"));
		// The up shot leaves the placement bar at half width, while the right shot in
		// FourShowsItsBanner gives full width.
		Assert.Equal(0.5f, Play.Find("PlacementBar").transform.localScale.x);
		Assert.True(Play.Until(() => Play.Shown("SixBanner"), 5));
		Engine.Frame();
		Assert.Contains("!Six", Play.Line("Umpire"));
		Assert.True(Play.Shown("MatchCamera"));
		Assert.False(Play.Shown("AnimCamera"));
		Assert.True(Play.Find("HitBall").transform.position.y < -4);
		// A further 1.1 seconds lets the scoreboard write the first ball, which MatchTests expects
		// within a second.
		Engine.Run(1.1f);
		Assert.Equal("6", Play.Text("One"));
		Assert.Equal(0, GlobalData.WicketsLost);
	}

	[Fact]
	public void FourShowsItsBanner()
	{
		Play.Match();
		vShot("PressRightButtion", 0.8f);
		Assert.Equal(4, GlobalData.ScoreArray[0]);
		Assert.Equal(1, Play.Find("PlacementBar").transform.localScale.x);
		Assert.True(Play.Until(() => Play.Shown("FourBanner"), 5));
		Engine.Frame();
		Assert.Contains("!Four", Play.Line("Umpire"));
		Assert.True(Play.Find("HitBall").transform.position.x > 7);
	}

	[Fact]
	public void ShotForRunsShowsNoBanner()
	{
		Play.Match();
		vShot("PressLeftButtion", 1.4f);
		Assert.Equal(2, GlobalData.ScoreArray[0]);
		// Play.Until stops on the first frame nearer than 1.4, so the press lands between 1.4 and
		// about 1.2 away. The expected bar width therefore runs from 1 - 1.4/1.8 ≈ 0.22 to 1 -
		// 1.2/1.8 ≈ 0.33.
		Assert.InRange(Play.Find("TimingBar").transform.localScale.x, 1 - 1.4f / 1.8f, 1 - 1.2f / 1.8f);
		Assert.True(Play.Until(() => GlobalData.AnimationActive == false, 5));
		Assert.True(Play.Find("HitBall").transform.position.x < -4);
		Engine.Run(2);
		Assert.False(Play.Shown("FourBanner") || Play.Shown("SixBanner"));
		Assert.Equal("Score: 2/0", Play.Text("Score"));
	}

	[Fact]
	public void PressTooEarlyPlaysNothing()
	{
		Play.Match();
		// At a distance of 5 the press comes far too early and plays nothing, so the ball pitched
		// in line goes on to take a wicket.
		vShot("PressUpButtion", 5);
		Assert.False(GlobalData.shotPlayed);
		Assert.False(Play.Find("Controls").GetComponent<UserInputs>().UPButtonPressed);
		Assert.True(Play.Shown("MatchCamera"));
		Play.Until(() => Play.Shown("Ball") == false, 3);
		Engine.Frame();
		Assert.Equal(1, GlobalData.WicketsLost);
	}

	[Fact]
	public void ReachingTheTargetWinsTheMatch()
	{
		Play.Match();
		// Each six adds 6 against a first target of 5 to 7, so one pass is normally enough; the
		// loop still covers any larger target.
		while (GlobalData.CurrentScore < GlobalData.TargetScore)
		{
			vShot("PressUpButtion", 0.5f);
			// The next shot waits until both the delivery and the hit animation are over.
			Play.Until(() => GlobalData.startBowling == false && GlobalData.AnimationActive == false, 5);
			Engine.Run(1);
		}
		Assert.True(Play.Until(() => Play.Shown("WonBanner"), 4));
		Assert.True(GlobalData.MacthWin);
		Assert.Equal(1, GlobalData.MatchWinCount);
		Assert.Equal(100, GlobalData.PlayerScore);
	}

	[Fact]
	public void OnlyThePlayingTeamsAreShown()
	{
		Play.Match("vSelectIndiaTeam");
		string lOpponent = ((MiroNorConsts.TEAMS)GlobalData.TournamentMatches[0]).ToString();
		// This builds every prefix-and-team object name and keeps the active ones; sorting both
		// sides ignores their order.
		var lShown = Enum.GetNames(typeof(MiroNorConsts.TEAMS)).SelectMany(t => new[] { "Team1_", "Team2_", "Batsman_", "Bowler_" }.Select(p => p + t)).Where(Play.Shown);
		Assert.Equal(new[] { "Team1_IND", "Batsman_IND", "Team2_" + lOpponent, "Bowler_" + lOpponent }.OrderBy(n => n), lShown.OrderBy(n => n));
	}
}
