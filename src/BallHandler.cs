/*
 * Moves a bowled ball in two legs, one per frame step, while the component is enabled. The first
 * leg goes to a target taken from the game controller, and the second runs past it after a random
 * sideways turn. MiroNorConsts.BallerBehaviour picks spin or fast speeds and turn. When the ball
 * arrives, it clears the bowling flags and, if no shot was played and the ball lines up with the
 * wicket, records a wicket in the shared GlobalData scores. It then asks the controller for a new
 * target, puts the ball back at its start and deactivates itself. OnEnable rearms the state so the
 * next activation bowls again.
 */
using UnityEngine;

/// <summary>
/// Ball handler.
/// </summary>

public class BallHandler : MonoBehaviour
{
	void Start ()
	{
		GlobalData.BowlingActive = false;
		// Needs an object tagged GameController that carries a GameController component, because
		// every delivery asks it for targets and wicket alignment.
		gameController = GameObject.FindGameObjectWithTag ("GameController");
		gc = gameController.GetComponent<GameController> ();
		BallScaleEnd = new Vector3 (MiroNorConsts.ballScaleEnd, MiroNorConsts.ballScaleEnd, MiroNorConsts.ballScaleEnd);
		BallScaleStart = new Vector3 (MiroNorConsts.ballScaleStart, MiroNorConsts.ballScaleStart, MiroNorConsts.ballScaleStart);
		BallScaleTarget = new Vector3 (MiroNorConsts.ballScaleTarget, MiroNorConsts.ballScaleTarget, MiroNorConsts.ballScaleTarget);
	}

	GameObject gameController;
	GameController gc;
	Vector3 targetPos;
	bool ObjectEnabled;

	void Update ()
	{
		if (this.enabled) {
			// OnEnable only raises ObjectEnabled, so the target, start scale and start position
			// are read on the first enabled frame. initPosition is saved so the ball can be
			// returned there when the delivery ends.
			if (ObjectEnabled) {
				ObjectEnabled = false;
				targetPos = gc.getBallTargetPostion ();
				transform.localScale = BallScaleStart;
				initPosition = transform.position;
			}

			if (MiroNorConsts.BallerBehaviour == (int)MiroNorConsts.BALLERTYPE.SPIN) {
				vSpinBowlInSwing ();
			} else {
				vFastBowlInSwing ();
			}
		}
		
	}

	float ballSpeed = 1f;

	void OnEnable ()
	{
		ObjectEnabled = true;
		BoundPostionReached = false;  
		FinalPostionReached = false;
	}

	bool BoundPostionReached = false;
	bool FinalPostionReached = false;
	Vector3 BallScaleEnd;
	Vector3 BallScaleStart;
	Vector3 BallScaleTarget;
	Vector3 initPosition;

	void Awake ()
	{
	}

	public void SetBallSpeed (float speed)
	{
		ballSpeed = speed;
	}

	public void vSpinBowlInSwing ()
	{
		if (BoundPostionReached == false) {
			GlobalData.BowlingActive = true;
			// First leg: MoveTowards covers a constant distance per second, such as 4 units per
			// second for spin, while the scale eases from 0.08 toward the smaller target scale of
			// 0.04.
			if ((Vector3.Distance (transform.position, targetPos) > 0.1f)) {
				transform.position = Vector3.MoveTowards (transform.position, targetPos, Time.deltaTime * MiroNorConsts.SpinBallSpeed);
				transform.localScale = Vector3.Lerp (transform.localScale, BallScaleTarget, Time.deltaTime);
			} else {
				BoundPostionReached = true;
				// Within 0.1 of the bounce point, the target moves 2 further along z and shifts
				// left in x by 0.01 to SpinnerBallSpin (0.4), so the ball turns after pitching.
				targetPos.z = targetPos.z + 2;
				targetPos.x = targetPos.x - Random.Range (0.01f, MiroNorConsts.SpinnerBallSpin);
			}
		}

		if (BoundPostionReached == true && FinalPostionReached == false) {
			float distance = Vector3.Distance (transform.position, targetPos);
			// Second leg uses Lerp, so each frame covers a fraction of the remaining gap and the
			// ball slows as it nears the target. It finishes once it is within 0.4.
			if (distance > 0.5f) {
				transform.position = Vector3.Lerp (transform.position, targetPos, Time.deltaTime * MiroNorConsts.SpinBallSpeed);
				transform.localScale = Vector3.Lerp (transform.localScale, BallScaleEnd, Time.deltaTime);
			} else if (distance > 0.4f) {
				transform.position = Vector3.Lerp (transform.position, targetPos, Time.deltaTime * MiroNorConsts.SpinBallSpeed);
				transform.localScale = Vector3.Lerp (transform.localScale, BallScaleEnd, Time.deltaTime);
			} else {
				print ("Disabled bowl");
				GlobalData.startBowling = false;
				GlobalData.BowlingActive = false;
				if ((GlobalData.shotPlayed == false) && (gc.IsBallAlingedWithWicket () == true)) {
					GlobalData.PlayWicketOutAnim = true;  
					// BallIndex is treated as 1-based, and -2 marks a wicket in the six-ball
					// array. CurrentScore is rebuilt from the six entries, skipping -2, so
					// {1,4,-2,0,0,0} gives 5.
					GlobalData.ScoreArray [GlobalData.BallIndex - 1] = -2;                   //% Update Score Array for Wicket Fall
					GlobalData.CurrentScore = 0;
					for (int i = 0; i < 6; i++) {
						if (GlobalData.ScoreArray [i] != -2) {
							GlobalData.CurrentScore += GlobalData.ScoreArray [i];
						}
					}
				}
				gc.setBallTargetPosition ();
				FinalPostionReached = true;
				// Returning to initPosition before deactivating leaves the ball where the next
				// OnEnable expects to start from.
				transform.position = initPosition; 
				this.gameObject.SetActive (false);
			}
		}
	}

	public void vFastBowlInSwing ()
	{
		if (BoundPostionReached == false) {
			GlobalData.BowlingActive = true;
			if ((Vector3.Distance (transform.position, targetPos) > 0.1f)) {
				transform.position = Vector3.MoveTowards (transform.position, targetPos, Time.deltaTime * MiroNorConsts.FastBallSpeed);
				transform.localScale = Vector3.Lerp (transform.localScale, BallScaleTarget, Time.deltaTime);
			} else {
				BoundPostionReached = true;
				targetPos.z = targetPos.z + 2;
				// Fast deliveries turn right by 0 to FastBallSpin (0.15) instead of left, and
				// their second leg finishes within 0.1 instead of 0.4.
				targetPos.x = targetPos.x + Random.Range (0.0f, MiroNorConsts.FastBallSpin);
			}
		}

		if (BoundPostionReached == true && FinalPostionReached == false) {
			float distance = Vector3.Distance (transform.position, targetPos);
			if (distance > 0.1f) {
				transform.position = Vector3.Lerp (transform.position, targetPos, Time.deltaTime * MiroNorConsts.FastBallSpeed);
				transform.localScale = Vector3.Lerp (transform.localScale, BallScaleEnd, Time.deltaTime);
			} else {
				GlobalData.startBowling = false;
				GlobalData.BowlingActive = false;
				if ((GlobalData.shotPlayed == false) && (gc.IsBallAlingedWithWicket () == true)) {
					GlobalData.PlayWicketOutAnim = true; 
					GlobalData.ScoreArray [GlobalData.BallIndex - 1] = -2;                   //% Update Score Array for Wicket Fall
					GlobalData.CurrentScore = 0;
					for (int i = 0; i < 6; i++) {
						if (GlobalData.ScoreArray [i] != -2) {
							GlobalData.CurrentScore += GlobalData.ScoreArray [i];
						}
					}

				}
				gc.setBallTargetPosition ();
				FinalPostionReached = true;
				transform.position = initPosition; 
				this.gameObject.SetActive (false);
			}
		}
	}
}
