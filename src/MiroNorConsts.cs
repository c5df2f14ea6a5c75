/*
 * Holds shared tuning values and enums for the cricket game: pitch and wicket coordinates, ball
 * scales, ball speeds and turn limits, plus the difficulty, bowler type and team enums. The fields
 * are mutable statics, so any script can change them at run time.
 */
using UnityEngine;

public static class MiroNorConsts {
	public static float pitchStart = -3.8f;
	public static float pitchEnd = -3.8f;
	public static float pitchLeft = -3.8f;
	public static float pitchRight = -3.8f;
	public static float pitchValidLeft = -0.5f;
	public static float pitchValidRight = 0.5f;
	public static float pitchValidStart = -2.9f;
	public static float pitchValidEnd = -3.7f;
	public static float wicketBowler = -1.1f;
	public static float wicketBatting = -3.8f;
	public static float bowlerSpinStartY = -2.6f;
	public static float bowlerFastStartY = -2.6f;
	public static float batsMan = 4.2f;
	public static float ampire = -2.6f;
	public static float ballScaleStart = 0.08f;
	public static float ballScaleTarget = 0.04f;
	public static float ballScaleEnd = 0.08f;
	/// <summary>
	/// Holds a BALLERTYPE as an int. BallHandler compares it with SPIN (0) to bowl spin and treats
	/// any other value as fast.
	/// </summary>
	public static int BallerBehaviour;
	public static Vector3 BallInitPos;
	public static float MinBallScaleForAnim = 1; 
	public static bool FirstTimeRun = true;
	public static float SpinBallSpeed = 4;
	public static float FastBallSpeed = 8;
	public static float SpinnerBallSpin = 0.4f;
	public static float FastBallSpin = 0.15f; 



	public enum DIFFICULTY
	{
		LOW = 0,
		LOWMEDIUM = 1,
		MEDIUM = 2,
		HIGH = 3,
		EXTREME = 4
	};

	public enum BALLERTYPE
	{
		SPIN = 0,
		FAST = 1
	};

	public enum TEAMS
	{
		AUS = 0,
		IND = 1,
		PAK = 2,
		SRL = 3,
		SA = 4,
		ENG = 5,
		NZ = 6,
		WI = 7,
		BAN = 8,
		ZIM = 9,
		AFG = 10,
		NL = 11,
		UAE = 12,
		IL = 13
	};

}
