/*
 * Pops up a score banner: each activation triggers at most one umpire signal (six, four or out),
 * grows the object from 0.2 toward full scale, then hides it or, at match end, reveals the qualify
 * or ad panel.
 */
using UnityEngine;

public class ScoreAnimation : MonoBehaviour {

	private Vector3 InitSize;
	private Vector3 FinalSize;
	
	private bool EmpireAnimPlayed;
	
	public bool Sixer;
	public bool Boundary;
	public bool Out;
	public bool MatchEnd;
	
	private float RefTime;
	
	public EmpireAnim Umpire;
	
	public GameObject QualifyObject;
	public GameObject AdUnitObject;
	
	// Use this for initialization
	void Start () {
		EmpireAnimPlayed = false;
		FinalSize = new Vector3(1.0f,1.0f,1.0f);
		InitSize = new Vector3(0.2f,0.2f,0.2f);
		transform.localScale = InitSize;
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(EmpireAnimPlayed == false)
		{
			if(Sixer == true) 		Umpire.PlayEmpireSix();
			else if(Boundary == true) 	Umpire.PlayEmpireFour();
			else if(Out == true)	 	Umpire.PlayEmpireOut();
			EmpireAnimPlayed = true;
			RefTime = Time.time;
		}
		
		// Lerp closes a deltaTime fraction of the gap each frame, so growth slows and stops once x
		// reaches 0.8; at 60 fps the first step from 0.2 is about 0.013.
		if( (FinalSize.x - transform.localScale.x) > 0.2f)
		{
			transform.localScale = Vector3.Lerp(transform.localScale, FinalSize, Time.deltaTime);
		}
		else
		{
			if(MatchEnd == false)
			{
				if(Out == true)
				{
					GlobalData.DecideGameOutcome();
				}
				transform.localScale = InitSize;
				gameObject.SetActive(false);
			}
			else
			{
				if( (Time.time - RefTime) > 1)
				{
					// With seven matches this is true from index 4 onward, the last three matches.
					if(GlobalData.TournamentMatchIndex >= (GlobalData.TotalMatchesInTournament - 3))
					{
						QualifyObject.SetActive(true);
						transform.localScale = InitSize;
						gameObject.SetActive(false);
					}
					else
					{
						AdUnitObject.SetActive(true);
						transform.localScale = InitSize;
						gameObject.SetActive(false);
					}
				}
			}
		}
		
	}
	
	void OnEnable()
	{
		EmpireAnimPlayed = false;
	}
}
