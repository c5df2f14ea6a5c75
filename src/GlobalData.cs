/*
 * Holds the shared static state of a short cricket run chase (flags, counters, tournament arrays
 * and save keys) along with helpers that turn each kind of shot into a randomized landing point
 * scaled to the current camera. Each run-location getter copies one base coordinate into the
 * shared TempCoordinates, randomizes one axis, then scales x and y by the camera's visible world
 * size divided by AnimCamScaleFactor. DecideGameOutcome reads WicketsLost, CurrentScore,
 * TargetScore and BallIndex and sets GameEnded and GamePaused. It only ever sets MacthWin to true,
 * and nothing here sets it back. ResizeSpriteToScreen applies the same ratio scaling to a sprite's
 * local scale.
 */
using UnityEngine;

public static class GlobalData
{
	public static string key = "strKey";
	public static bool gameOver = false;
	public static int  score    = 0;
	public static Vector3 ballTarget = default(Vector3);
	public static bool startBowling = false;
	public static bool shotPlayed = false;
	public static bool BowlingActive = false;

	public static bool PlayWicketOutAnim = false;
	public static int TargetScore = 0;
	public static int BallIndex = 0;
	/// <summary>
	/// Six entries, matching DecideGameOutcome, which ends play once BallIndex reaches 6.
	/// </summary>
	public static int[] ScoreArray = new int[6];
	public static int CurrentScore = 0;
	public static bool GameEnded = false;
	public static int WicketsLost = 0;
	public static bool GamePaused = false;
	public static bool MacthWin = false;
	public static bool tournamentOnGoing = false;
	public static int TotalMatchesInTournament=0;
	public static int TournamentMatchIndex=0;
	public static int MatchWinCount=0;
	/// <summary>
	/// Both tournament arrays have 14 entries, so a TournamentMatchIndex outside 0 to 13 would
	/// index past them.
	/// </summary>
	public static int[] TournamentMatches = new int[14];
	public static int[] MatchDiffcultyLevel = new int[14];
	public static MiroNorConsts.TEAMS CurrentSelectedTeam;

	/// <summary>
	/// Reference visible world sizes (width, height) that coordinates and sprite scales are given
	/// in; the current camera's size divided by these gives the scale. With orthographicSize 5 and
	/// aspect 16/9 the view is 17.78 by 10, so MenuCamScaleFactor yields x 1.334 and y 1.0.
	/// </summary>
	public static Vector2 AnimCamScaleFactor = new Vector2(118.4185f,88.85951f);
	public static Vector2 MainCamScaleFactor = new Vector2(17.05791f,12.8f);
	public static Vector2 MenuCamScaleFactor = new Vector2(13.32618f,10f);

	public static float MaxBallScaleForAnim;
	public static bool AnimationActive;
	public static bool SendAnalytics = false;
	public static string AnalyticsString;

	public static string ScoreKey = "SuperOverScoreKey";
	public static string TourWinKey = "TournamentWinKey";

	public static int PlayerScore=0;

	/// <summary>
	/// Leg points lie on positive x and off points on negative x, with y at 0 until a getter
	/// randomizes it. Straight points lie on negative y, with x randomized. All keep z at 15, which
	/// is never scaled.
	/// </summary>
	public static Vector3 LegOneRunCoordinate = new Vector3(28,0,15);
	public static Vector3 LegTwoRunCoordinate = new Vector3(40,0,15);
	public static Vector3 LegThreeRunCoordinate = new Vector3(51f,0,15);
	public static Vector3 LegBoundaryCoordinate = new Vector3(58.3f,0,15);

	public static Vector3 StOneRunCoordinate = new Vector3(0,-20.1f,15);
	public static Vector3 StTwoRunCoordinate = new Vector3(0,-30.82f,15);
	public static Vector3 StThreeRunCoordinate = new Vector3(0,-40.1f,15);
	public static Vector3 StBoundaryCoordinate = new Vector3(0,-49.1f,15);

	public static Vector3 OffOneRunCoordinate = new Vector3(-28,0,15);
	public static Vector3 OffTwoRunCoordinate = new Vector3(-40,0,15);
	public static Vector3 OffThreeRunCoordinate = new Vector3(-51,0,15);
	public static Vector3 OffBoundaryCoordinate = new Vector3(-58.5f,0,15);

	/// <summary>
	/// Scratch vector shared by every getter and overwritten on each call; because Vector3 is a
	/// struct, callers get their own copy.
	/// </summary>
	private static Vector3 TempCoordinates;
	public static int TournamentWinCount = 0;

	public static Vector3 GetLegOneRunLocation(Camera theCamera)
	{
		TempCoordinates = LegOneRunCoordinate;
		// The random y replaces the base y before scaling, so the range is in reference units.
		// With a roll of 6.5 and a 17.78 by 10 view, y becomes 6.5 × 10 / 88.86 ≈ 0.73 and x
		// becomes 28 × 17.78 / 118.42 ≈ 4.20.
		TempCoordinates.y = Random.Range(-13f,13f);
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		TempCoordinates.y = TempCoordinates.y*(ScreenHeight/AnimCamScaleFactor.y);
		TempCoordinates.x = TempCoordinates.x*(ScreenWidth/AnimCamScaleFactor.x);
		return TempCoordinates;
	}

	public static Vector3 GetLegTwoRunLocation(Camera theCamera)
	{
		TempCoordinates = LegTwoRunCoordinate;
		TempCoordinates.y = Random.Range(-18f,18f);
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		TempCoordinates.y = TempCoordinates.y*(ScreenHeight/AnimCamScaleFactor.y);
		TempCoordinates.x = TempCoordinates.x*(ScreenWidth/AnimCamScaleFactor.x);
		return TempCoordinates;
	}

	public static Vector3 GetLegThreeRunLocation(Camera theCamera)
	{
		TempCoordinates = LegThreeRunCoordinate;
		TempCoordinates.y = Random.Range(-22f,22f);
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		TempCoordinates.y = TempCoordinates.y*(ScreenHeight/AnimCamScaleFactor.y);
		TempCoordinates.x = TempCoordinates.x*(ScreenWidth/AnimCamScaleFactor.x);
		return TempCoordinates;
	}

	public static Vector3 GetLegBoundaryLocation(Camera theCamera)
	{
		TempCoordinates = LegBoundaryCoordinate;
		// The boundary range is wider and lopsided toward negative y, unlike the symmetric ranges
		// of the one-, two- and three-run leg points.
		TempCoordinates.y = Random.Range(-42f,19f);
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		TempCoordinates.y = TempCoordinates.y*(ScreenHeight/AnimCamScaleFactor.y);
		TempCoordinates.x = TempCoordinates.x*(ScreenWidth/AnimCamScaleFactor.x);
		return TempCoordinates;
	}

	public static Vector3 GetStOneRunLocation(Camera theCamera)
	{
		TempCoordinates = StOneRunCoordinate;
		// Straight shots randomize x instead of y; the fixed negative y is scaled by the same
		// height ratio as the other getters.
		TempCoordinates.x = Random.Range(-11f,11f);
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		TempCoordinates.y = TempCoordinates.y*(ScreenHeight/AnimCamScaleFactor.y);
		TempCoordinates.x = TempCoordinates.x*(ScreenWidth/AnimCamScaleFactor.x);
		return TempCoordinates;
	}

	public static Vector3 GetStTwoRunLocation(Camera theCamera)
	{
		TempCoordinates = StTwoRunCoordinate;
		TempCoordinates.x = Random.Range(-15f,15f);
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		TempCoordinates.y = TempCoordinates.y*(ScreenHeight/AnimCamScaleFactor.y);
		TempCoordinates.x = TempCoordinates.x*(ScreenWidth/AnimCamScaleFactor.x);
		return TempCoordinates;
	}

	public static Vector3 GetStThreeRunLocation(Camera theCamera)
	{
		TempCoordinates = StThreeRunCoordinate;
		TempCoordinates.x = Random.Range(-16f,16f);
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		TempCoordinates.y = TempCoordinates.y*(ScreenHeight/AnimCamScaleFactor.y);
		TempCoordinates.x = TempCoordinates.x*(ScreenWidth/AnimCamScaleFactor.x);
		return TempCoordinates;
	}

	public static Vector3 GetStBoundaryLocation(Camera theCamera)
	{
		TempCoordinates = StBoundaryCoordinate;
		TempCoordinates.x = Random.Range(-23f,23f);
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		TempCoordinates.y = TempCoordinates.y*(ScreenHeight/AnimCamScaleFactor.y);
		TempCoordinates.x = TempCoordinates.x*(ScreenWidth/AnimCamScaleFactor.x);
		return TempCoordinates;
	}

	public static Vector3 GetOffOneRunLocation(Camera theCamera)
	{
		TempCoordinates = OffOneRunCoordinate;
		// Off-side ranges are slightly asymmetric, unlike the leg-side ones for the same run
		// counts.
		TempCoordinates.y = Random.Range(-14f,13f);
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		TempCoordinates.y = TempCoordinates.y*(ScreenHeight/AnimCamScaleFactor.y);
		TempCoordinates.x = TempCoordinates.x*(ScreenWidth/AnimCamScaleFactor.x);
		return TempCoordinates;
	}

	public static Vector3 GetOffTwoRunLocation(Camera theCamera)
	{
		TempCoordinates = OffTwoRunCoordinate;
		TempCoordinates.y = Random.Range(-16f,12f);
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		TempCoordinates.y = TempCoordinates.y*(ScreenHeight/AnimCamScaleFactor.y);
		TempCoordinates.x = TempCoordinates.x*(ScreenWidth/AnimCamScaleFactor.x);
		return TempCoordinates;
	}

	public static Vector3 GetOffThreeRunLocation(Camera theCamera)
	{
		TempCoordinates = OffThreeRunCoordinate;
		TempCoordinates.y = Random.Range(-22f,18f);
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		TempCoordinates.y = TempCoordinates.y*(ScreenHeight/AnimCamScaleFactor.y);
		TempCoordinates.x = TempCoordinates.x*(ScreenWidth/AnimCamScaleFactor.x);
		return TempCoordinates;
	}

	public static Vector3 GetOffBoundaryLocation(Camera theCamera)
	{
		TempCoordinates = OffBoundaryCoordinate;
		// Same lopsided y range as the leg boundary, but the base x is -58.5 rather than the
		// mirror of 58.3.
		TempCoordinates.y = Random.Range(-42f,19f);
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		TempCoordinates.y = TempCoordinates.y*(ScreenHeight/AnimCamScaleFactor.y);
		TempCoordinates.x = TempCoordinates.x*(ScreenWidth/AnimCamScaleFactor.x);
		return TempCoordinates;
	}

	/// <summary>
	/// The order of checks decides ties. Losing a second wicket ends the game as a loss even if the
	/// target was also reached. Reaching the target is checked before the ball count, so
	/// WicketsLost 1, CurrentScore 12, TargetScore 12 and BallIndex 6 counts as a win. With
	/// TargetScore left at 0, the second check passes at once.
	/// </summary>
	public static void DecideGameOutcome()
	{
		bool outcomeDecided = false;
		// Two wickets end the chase, before score or balls are considered.
		if(WicketsLost>=2)
		{
			outcomeDecided = true;
		}
		else if(CurrentScore >= TargetScore)
		{
			MacthWin = true;
			outcomeDecided = true;
		}
		else if(BallIndex >= 6)
		{
			outcomeDecided = true;
		}

		// Both flags are set together. If no condition holds, neither is touched, so an earlier
		// true value remains.
		if(outcomeDecided)
		{
			GameEnded = true;
			GamePaused = true;
		}
	}

	/// <summary>
	/// Multiplies the sprite's current localScale rather than setting it, so calling this twice on
	/// one sprite compounds the scaling. z is left as is. CamScaleFactor should be the reference
	/// size the sprite was authored for, for example MainCamScaleFactor or MenuCamScaleFactor.
	/// </summary>
	public static void ResizeSpriteToScreen(GameObject theSprite,Camera theCamera, Vector2 CamScaleFactor)
	{
		float ScreenHeight = theCamera.orthographicSize*2.0f;
		float ScreenWidth = theCamera.aspect * theCamera.orthographicSize*2.0f;
		Vector3 tempScale = theSprite.transform.localScale;
		tempScale.y = tempScale.y*(ScreenHeight/CamScaleFactor.y);
		tempScale.x = tempScale.x*(ScreenWidth/CamScaleFactor.x);
		theSprite.transform.localScale = tempScale;
	}
}
