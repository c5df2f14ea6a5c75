using UnityEngine;

/*
 * This script shows the tournament progress screen: qualified or not
 * for the quarter final, semi final or final, or tournament over.
 */ 

public class QualifyScript : MonoBehaviour 
{
	public GameObject Qualify;
	public GameObject DontQualify;
	public GameObject QuaterFinal;
	public GameObject SemiFinal;
	public GameObject Final;
	public GameObject TournamentEnd;
	public GameObject AdUnitObject;
	public GameObject QualifyPanel;
	public GameObject ForObject;

	/// <summary>
	/// Lets Update start the four second timer on its first frame if OnEnable did not run first.
	/// </summary>
	bool QualifyAnimPlayed;
	Vector3 FinalSize;
	Vector3 InitSize;
	float RefTime;

	/// <summary>
	/// Initial call. Sets the start scale and hides the panel.
	/// </summary>
	void Start ()
	{
		QualifyAnimPlayed = false;
		// The panel grows from a tenth of the target scale up to the target.
		FinalSize = new Vector3 (2f, 2f, 2f);
		InitSize = new Vector3 (0.2f, 0.2f, 0.2f);
		transform.localScale = InitSize;
		QualifyPanel.SetActive (false);
		// Starts inactive; the panel is shown by activating this object, which runs OnEnable.
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Scales the panel up every frame, then hides it after a delay and shows the ad unit.
	/// </summary>
	void Update()
	{	
		if (!QualifyAnimPlayed) {
			QualifyAnimPlayed = true;
			RefTime = Time.time; 

		}
		// Lerp by deltaTime closes part of the gap each frame and never quite reaches the target,
		// so growth stops once it is within 0.2 on x.
		if (FinalSize.x - transform.localScale.x > .2f) {
			transform.localScale = Vector3.Lerp (transform.localScale, FinalSize, Time.deltaTime);
		} else {
			// The four seconds are counted from OnEnable, including the time spent growing.
			if (Time.time - RefTime > 4) {
				AdUnitObject.SetActive (true);
				// Resets the scale so the next activation grows from small again.
				transform.localScale = InitSize;
				gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Shows the messages for the current tournament stage and restarts the timer.
	/// </summary>
	void OnEnable ()
	{
		EnableItems ();
		QualifyAnimPlayed = true;
		RefTime = Time.time; 
	}

	/// <summary>
	/// Shows the qualify or disqualify messages for the current tournament stage.
	/// </summary>
	private void EnableItems()
	{
		Qualify.SetActive(false);
		DontQualify.SetActive(false);
		QuaterFinal.SetActive(false);
		SemiFinal.SetActive(false);
		Final.SetActive(false);
		TournamentEnd.SetActive(false);
		ForObject.SetActive(false);
		// Stages are counted back from the end: three matches before the end checks the group
		// stage, then one check per knockout match, then the end of the tournament.
		if (GlobalData.TournamentMatchIndex == GlobalData.TotalMatchesInTournament - 3) 
		{
			// Reaching the quarter final needs at least two wins over all matches so far, not a
			// win in the last match.
			if (GlobalData.MatchWinCount >= 2)
			{
				GlobalData.SendAnalytics = true;
				GlobalData.AnalyticsString = "Qualify For Quarter Final";
				Qualify.SetActive(true);
				QuaterFinal.SetActive(true);
				ForObject.SetActive(true);
			}
			else
			{
				GlobalData.SendAnalytics = true;
				GlobalData.AnalyticsString = "Disqualify For Quarter Final";
				DontQualify.SetActive(true);
				QuaterFinal.SetActive(true);
				ForObject.SetActive(true);
				// A loss at any stage resets the index and ends the tournament, so the menu stops
				// offering resume.
				GlobalData.TournamentMatchIndex = 0;
				GlobalData.tournamentOnGoing =  false;
			}
		}
		else if(GlobalData.TournamentMatchIndex == GlobalData.TotalMatchesInTournament - 2)
		{		
			if (GlobalData.MacthWin)
			{
				GlobalData.SendAnalytics = true;
				GlobalData.AnalyticsString = "Qualify For Semi Final";
				Qualify.SetActive(true);
				ForObject.SetActive(true);
				SemiFinal.SetActive(true);
			}
			else
			{
				GlobalData.SendAnalytics = true;
				GlobalData.AnalyticsString = "Disqualify For Semi Final";
				DontQualify.SetActive(true);
				SemiFinal.SetActive(true);
				ForObject.SetActive(true);
				GlobalData.TournamentMatchIndex = 0;
				GlobalData.tournamentOnGoing =  false;
			}
		} 
		else if(GlobalData.TournamentMatchIndex == GlobalData.TotalMatchesInTournament - 1)
		{		
			if (GlobalData.MacthWin) 
			{
				GlobalData.SendAnalytics = true;
				GlobalData.AnalyticsString = "Qualify For Final";
				Qualify.SetActive(true);
				Final.SetActive(true);
				ForObject.SetActive(true);
			}
			else 
			{
				GlobalData.SendAnalytics = true;
				GlobalData.AnalyticsString = "Disqualify For Final";
				DontQualify.SetActive(true);
				Final.SetActive(true);
				ForObject.SetActive(true);
				GlobalData.TournamentMatchIndex = 0;	
				GlobalData.tournamentOnGoing =  false;
			}
		}
		else if(GlobalData.TournamentMatchIndex == GlobalData.TotalMatchesInTournament)
		{			
			GlobalData.SendAnalytics = true;
			GlobalData.AnalyticsString = "Tournament Completed";
			TournamentEnd.SetActive(true);
			GlobalData.TournamentMatchIndex = 0;
			GlobalData.tournamentOnGoing =  false;
		}
	}
}
