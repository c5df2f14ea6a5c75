/*
 * Calls GlobalData's match-end rule and camera-scaling helpers directly, without loading a scene.
 * vMatch writes wickets, score, balls and a fixed target of 10, clears the result flags, and then
 * decides the outcome. The geometry checks use a fresh camera with a 16:9 aspect.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that need no scene: the end of a match and the field scaled to a camera.</summary>
public class RuleTests
{
	/// <summary>
	/// The flags are cleared first, so each call's result comes from this call alone.
	/// </summary>
	static void vMatch(int wickets, int score, int balls)
	{
		GlobalData.WicketsLost = wickets;
		GlobalData.CurrentScore = score;
		GlobalData.TargetScore = 10;
		GlobalData.BallIndex = balls;
		GlobalData.MacthWin = false;
		GlobalData.GameEnded = false;
		GlobalData.DecideGameOutcome();
	}

	[Fact]
	public void MatchEndsOnTwoWicketsBeforeTheTargetAndTheTargetBeforeTheSixthBall()
	{
		// Two wickets end the match as a loss even though 10 reaches the target, so wickets are
		// checked before the score.
		vMatch(2, 10, 3);
		Assert.True(GlobalData.GameEnded);
		Assert.False(GlobalData.MacthWin);
		// Reaching 10 by the sixth ball wins, while 9 after six balls loses, and 9 after five
		// balls leaves the match running.
		vMatch(1, 10, 6);
		Assert.True(GlobalData.MacthWin);
		vMatch(1, 9, 6);
		Assert.True(GlobalData.GameEnded);
		Assert.False(GlobalData.MacthWin);
		vMatch(1, 9, 5);
		Assert.False(GlobalData.GameEnded);
	}

	[Fact]
	public void FieldAndSpritesScaleToTheCameraView()
	{
		var lCamera = new GameObject("Camera").AddComponent<Camera>();
		lCamera.aspect = 16f / 9;
		var lLegOne = GlobalData.GetLegOneRunLocation(lCamera);
		Assert.Equal(4.20, lLegOne.x, 2);
		Assert.InRange(lLegOne.y, -13 * 10 / 88.86f, 13 * 10 / 88.86f);
		Assert.Equal(15, lLegOne.z);
		var lStOne = GlobalData.GetStOneRunLocation(lCamera);
		Assert.Equal(-20.1 * 10 / 88.85951, lStOne.y, 3);
		var lSprite = new GameObject("Sprite");
		GlobalData.ResizeSpriteToScreen(lSprite, lCamera, GlobalData.MainCamScaleFactor);
		Assert.Equal(17.778 / 17.05791, lSprite.transform.localScale.x, 3);
		Assert.Equal(10 / 12.8, lSprite.transform.localScale.y, 3);
	}
}
