/*
 * Animates a struck ball on a separate animation camera toward a field location chosen by shot
 * name. On lofted fours and sixes it grows and shrinks the ball to suggest height. PlayShot
 * switches cameras, raises GlobalData.AnimationActive and picks the end point. For lofted
 * boundaries it also precomputes distance thresholds as fractions of the path length. Update then
 * eases the ball toward the end point and picks a scale target from the distance travelled. Within
 * 0.5 of the end it shows the four or six animation, clears the flags and switches back to the
 * match camera.
 */
using UnityEngine;

/// <summary>
/// Ball movement.
/// </summary>

public class BallMovement : MonoBehaviour {

	Vector3 endPoint;
	float Speed;
	bool ShowAnimation;
	float FirstMidDistance;
	float SecondMidDistance;
	float ThirdMidDistance;
	float FourthMidDistance;
	float FifthMidDistance;
	float SixthMidDistance;
	bool bLoftyShot;

	public GameObject MatchCameraObject;
	public GameObject AnimCameraObject;
	Camera AnimCamera;
	string ShotType;
	float TotalDistance;
	public GameController GC;
	public GameObject FourScoreAnimObject;
	public GameObject SixScoreAnimObject;
	public GameObject Canvas;
	public GameObject TimingBar;
	public GameObject PlacementBar;

	void Start ()
	{
		ShowAnimation = false;
		GlobalData.AnimationActive = false; 
		bLoftyShot = false;
		AnimCamera = AnimCameraObject.GetComponent<Camera>();
		// Scale targets are fractions of MinBallScaleForAnim (1), so the Point3 vector is
		// (0.3,0.3,0.3). MaxBallScaleVector reads GlobalData at Start, but Update rebuilds it
		// through GetMaxBallScaleVector because PlayShot changes that value for each shot.
		MinBallScaleVector = new Vector3(MiroNorConsts.MinBallScaleForAnim,MiroNorConsts.MinBallScaleForAnim,MiroNorConsts.MinBallScaleForAnim);
		MaxBallScaleVector = new Vector3(GlobalData.MaxBallScaleForAnim,GlobalData.MaxBallScaleForAnim,GlobalData.MaxBallScaleForAnim);
		MaxBallScaleVector_Point9 = ReduceVector3Value(MaxBallScaleVector,.9f);
		MinBallScaleVector_Point1 = ReduceVector3Value(MinBallScaleVector,.1f);
		MinBallScaleVector_Point5 = ReduceVector3Value(MinBallScaleVector,.5f);
		MinBallScaleVector_Point4 = ReduceVector3Value(MinBallScaleVector,.4f);
		MinballScaleVect_Point8 = ReduceVector3Value(MinBallScaleVector,.8f);
		MinBallScaleVector_Point3 = ReduceVector3Value(MinBallScaleVector,.3f);
	}

	Vector3 MaxBallScaleVector;
	Vector3 MaxBallScaleVector_Point9;
	Vector3 MinBallScaleVector;
	Vector3 MinBallScaleVector_Point1;
	Vector3 MinBallScaleVector_Point5;
	Vector3 MinBallScaleVector_Point4;
	Vector3 MinballScaleVect_Point8;
	Vector3 MinBallScaleVector_Point3;
	
	void Update ()
	{
		if (ShowAnimation == true) {
			// Lerp by Time.deltaTime * Speed covers a fraction of the remaining gap each frame, so
			// the ball never quite arrives. The 0.5 cutoff is what ends the animation.
			float RemainingDistance = Vector3.Distance(this.gameObject.transform.localPosition,endPoint);
			if(RemainingDistance > 0.5f)
			{
				this.gameObject.transform.localPosition = Vector3.Lerp(this.gameObject.transform.localPosition,endPoint,Time.deltaTime * Speed);
				
				if(bLoftyShot == true)
				{
					if(ShotType == "OffSix" || ShotType == "LegSix" || ShotType == "StSix")
					{
						// TotalDistance minus RemainingDistance is the distance travelled. For a
						// six with a path of 10, the ball grows toward the peak scale for the
						// first 4 units, shrinks toward the minimum until 7, then shrinks toward
						// 0.3 of the minimum.
						if( (TotalDistance - RemainingDistance) < FirstMidDistance)
						{
							MaxBallScaleVector = GetMaxBallScaleVector(1f);
							transform.localScale = Vector3.Lerp (transform.localScale, MaxBallScaleVector, Time.deltaTime);
						}
						else if( (TotalDistance - RemainingDistance) < SecondMidDistance) 
						{
							transform.localScale = Vector3.Lerp (transform.localScale, MinBallScaleVector, Time.deltaTime);
						}
						else
						{
							transform.localScale = Vector3.Lerp (transform.localScale, MinBallScaleVector_Point3, Time.deltaTime);
						}
					}
					else if(ShotType == "OffFour" || ShotType == "LegFour" || ShotType == "StFour")
					{
						// A lofted four alternates between growing and shrinking across thresholds
						// at 30, 50, 60, 70, 80 and 90 percent of the path. This gives a rise, a
						// dip, a smaller second rise at 0.9 of the peak, then settles toward 0.4
						// of the minimum.
						if( (TotalDistance - RemainingDistance) < FirstMidDistance)
						{
							MaxBallScaleVector = GetMaxBallScaleVector(1f);
							transform.localScale = Vector3.Lerp (transform.localScale, MaxBallScaleVector, Time.deltaTime);
						}
						else if( (TotalDistance - RemainingDistance) < SecondMidDistance)
						{
							transform.localScale = Vector3.Lerp (transform.localScale, MinBallScaleVector_Point1, Time.deltaTime);
						}
						else if((TotalDistance - RemainingDistance) < ThirdMidDistance) 
						{
							MaxBallScaleVector = GetMaxBallScaleVector(1f);
							transform.localScale = Vector3.Lerp (transform.localScale, MaxBallScaleVector, Time.deltaTime);
						}
						else if((TotalDistance - RemainingDistance) < FourthMidDistance) 
						{
							transform.localScale = Vector3.Lerp (transform.localScale, MinBallScaleVector_Point3, Time.deltaTime);
						}
						else if((TotalDistance - RemainingDistance) < FifthMidDistance) 
						{
							MaxBallScaleVector_Point9 = GetMaxBallScaleVector(0.9f);
							transform.localScale = Vector3.Lerp (transform.localScale, MaxBallScaleVector_Point9, Time.deltaTime);
						}
						else if((TotalDistance - RemainingDistance) < SixthMidDistance) 
						{
							transform.localScale = Vector3.Lerp (transform.localScale, MinBallScaleVector_Point5, Time.deltaTime);
						}
						else
						{
							transform.localScale = Vector3.Lerp (transform.localScale, MinBallScaleVector_Point4, Time.deltaTime);
						}
					}
					else
					{
						// Lofted shots that are not boundaries, and all ground shots, just shrink
						// toward 0.4 of the minimum scale while travelling.
						transform.localScale = Vector3.Lerp (transform.localScale, MinBallScaleVector_Point4, Time.deltaTime);
					}
				}
				else
				{
					transform.localScale = Vector3.Lerp (transform.localScale, MinBallScaleVector_Point4, Time.deltaTime);
				}
			}
			else
			{
				// The finish runs only while AnimationActive is set, so it happens once per shot.
				// Run shots show no score animation but still switch the cameras back.
				if(GlobalData.AnimationActive == true)
				{
					if(ShotType == "OffSix" || ShotType == "LegSix" || ShotType == "StSix")
					{
						SixScoreAnimObject.SetActive(true);
					}
					else if(ShotType == "OffFour" || ShotType == "LegFour" || ShotType == "StFour")
					{
						FourScoreAnimObject.SetActive(true);
					}
					ShowAnimation = false;
					bLoftyShot = false;
					GlobalData.AnimationActive = false;
					MatchCameraObject.SetActive(true);
					AnimCameraObject.SetActive(false);
				}
			}
		}

		
	}

	/// <summary>
	/// ShotType names combine a side (Off, Leg, St) with a result. A name not listed below leaves
	/// endPoint as it was after the previous shot.
	/// </summary>
	public void PlayShot(string TempShotType,float BallSpeed,bool loftyShort)
	{
		MatchCameraObject.SetActive(false);
		AnimCameraObject.SetActive(true);
		ShowAnimation = true;
		GlobalData.AnimationActive = true; 
		Speed = BallSpeed; 
		ShotType = TempShotType;
		switch(ShotType)
		{
		case "LegSix":
			endPoint = GlobalData.GetLegBoundaryLocation(AnimCamera);
			break;
		case "LegFour":
			endPoint = GlobalData.GetLegBoundaryLocation(AnimCamera);
			break;
		case "LegOne":
			endPoint = GlobalData.GetLegOneRunLocation(AnimCamera);
			break;
		case "LegTwo":
			endPoint = GlobalData.GetLegTwoRunLocation(AnimCamera);
			break;
		case "LegThree":
			endPoint = GlobalData.GetLegThreeRunLocation(AnimCamera);
			break;
		case "StSix":
			endPoint = GlobalData.GetStBoundaryLocation(AnimCamera);
			break;
		case "StFour":
			endPoint = GlobalData.GetStBoundaryLocation(AnimCamera);
			break;
		case "StOne":
			endPoint = GlobalData.GetStOneRunLocation(AnimCamera);
			break;
		case "StTwo":
			endPoint = GlobalData.GetStTwoRunLocation(AnimCamera);
			break;
		case "StThree":
			endPoint = GlobalData.GetStThreeRunLocation(AnimCamera);
			break;
		case "OffSix":
			endPoint = GlobalData.GetOffBoundaryLocation(AnimCamera);
			break;
		case "OffFour":
			endPoint = GlobalData.GetOffBoundaryLocation(AnimCamera);
			break;
		case "OffOne":
			endPoint = GlobalData.GetOffOneRunLocation(AnimCamera);
			break;
		case "OffTwo":
			endPoint = GlobalData.GetOffTwoRunLocation(AnimCamera);
			break;
		case "OffThree":
			endPoint = GlobalData.GetOffThreeRunLocation(AnimCamera);
			break;
		default:
			break;
		}
		
		if(loftyShort == true)
		{
			bLoftyShot = true;
			if(ShotType == "OffSix" || ShotType == "LegSix" || ShotType == "StSix")
			{
				FirstMidDistance = (Vector3.Distance(this.gameObject.transform.localPosition,endPoint))* 0.4f;
				SecondMidDistance = (Vector3.Distance(this.gameObject.transform.localPosition,endPoint))* 0.7f;
				// Sixes pick a random peak scale between 1 and 3 for each shot, while fours use a
				// fixed 0.6. GetMaxBallScaleVector picks up either value in Update.
				GlobalData.MaxBallScaleForAnim = Random.Range(1.0f,3.0f);
				transform.localScale = MinBallScaleVector;
				// TotalDistance is measured from the start position so that Update can turn the
				// remaining distance into the distance travelled.
				TotalDistance =  Vector3.Distance(this.gameObject.transform.localPosition,endPoint);
			}
			else if(ShotType == "OffFour" || ShotType == "LegFour" || ShotType == "StFour")
			{
				FirstMidDistance = (Vector3.Distance(this.gameObject.transform.localPosition,endPoint))* 0.3f;
				SecondMidDistance = (Vector3.Distance(this.gameObject.transform.localPosition,endPoint))* 0.5f;
				ThirdMidDistance = (Vector3.Distance(this.gameObject.transform.localPosition,endPoint))* 0.6f;
				FourthMidDistance = (Vector3.Distance(this.gameObject.transform.localPosition,endPoint))* 0.7f;
				FifthMidDistance = (Vector3.Distance(this.gameObject.transform.localPosition,endPoint))* 0.8f;
				SixthMidDistance = (Vector3.Distance(this.gameObject.transform.localPosition,endPoint))* 0.9f;
				GlobalData.MaxBallScaleForAnim = 0.6f;
				transform.localScale = MinballScaleVect_Point8;
				TotalDistance =  Vector3.Distance(this.gameObject.transform.localPosition,endPoint);
			}
			else
			{
				transform.localScale = Vector3.Lerp (transform.localScale, MinBallScaleVector_Point4, Time.deltaTime);
			}
		}
		else
		{
			// Ground shots zero the thresholds and the peak scale, and take only one small step
			// toward 0.4 of the minimum scale here. Update continues that shrink.
			FirstMidDistance = 0;
			SecondMidDistance = 0;
			ThirdMidDistance = 0;
			FourthMidDistance = 0;
			FifthMidDistance = 0;
			SixthMidDistance = 0;
			GlobalData.MaxBallScaleForAnim = 0;
			transform.localScale = Vector3.Lerp(transform.localScale,MinBallScaleVector_Point4,Time.deltaTime);
			bLoftyShot=false;
		}
		
	}
	
	/// <summary>
	/// Returns the vector multiplied by factor, so (1,1,1) with 0.3 gives (0.3,0.3,0.3). The
	/// argument is a struct copy, so the caller's vector is unchanged.
	/// </summary>
	Vector3 ReduceVector3Value(Vector3 VectorToReduce, float factor)
	{
		Vector3 tempVector = VectorToReduce;
		tempVector.x *= factor; 
		tempVector.y *= factor; 
		tempVector.z *= factor;  
		return tempVector;
	}
	
	/// <summary>
	/// Builds a uniform scale from the current GlobalData.MaxBallScaleForAnim, so a peak chosen in
	/// PlayShot takes effect. With 0.6 and a factor of 0.9, each axis is 0.54.
	/// </summary>
	Vector3 GetMaxBallScaleVector(float factor)
	{
		Vector3 tempVector;
		tempVector.x = GlobalData.MaxBallScaleForAnim;  
		tempVector.y = GlobalData.MaxBallScaleForAnim; 
		tempVector.z = GlobalData.MaxBallScaleForAnim; 
		if(factor != 1f)
		{
			tempVector.x *= factor;
			tempVector.y *= factor;
			tempVector.z *= factor;
		}
		return tempVector;
	}
}
