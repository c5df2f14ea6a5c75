/*
 * Drives the main menu. Each open or close handler flips the "isHidden" bool on the three
 * main-button Animators and on one dialog Animator, so their animations show or hide them; the
 * Info, Achievement, Won and Lost panels are switched on and off directly. Start hides the ads and
 * panels. When GlobalData.tournamentOnGoing is set, Start also deactivates the main buttons and
 * opens the won/lost dialog. The team-select handlers store the team in GlobalData, have the
 * TorunamentLogic on this GameObject build the tournament's matches, and show the loading screen.
 */
using UnityEngine;

/*
 * This script manages all of the UI for the main menu scene.
 */

public class UIManager : MonoBehaviour
{
	// UI Animator control objects
	public Animator resumeButton;
	public Animator startButton;
	public Animator settingsButton;
	public Animator dialog;
	public Animator contentPanel;
	public Animator gearImage;
	public Animator dlgSelectTeam;
	public Animator dlgWonLost;
	public GameObject Won;
	public GameObject Lost;

	/// <summary>
	/// Set in Start with GetComponent, so TorunamentLogic must be on the same GameObject as this
	/// script; a select handler that runs before Start would find it null.
	/// </summary>
	private TorunamentLogic TL;


	public GameObject LoadingScreen1;
	public GameObject Info;
	public GameObject Achievement;
	/// <summary>
	/// One object per digit. OpenAchievement indexes both arrays by digit, so each needs ten
	/// entries. HigherNibble must also be at least as long as LowerNibble, because the clearing
	/// loop walks both arrays by LowerNibble's length.
	/// </summary>
	public GameObject[] LowerNibble;
	public GameObject[] HigherNibble;

	public GameObject Resume;
	public GameObject StartBtn;
	public GameObject Settings;

	/// <summary>
	/// Null entries are skipped, but Start activates index 0 or 1, so the array needs at least two
	/// slots.
	/// </summary>
	public GameObject[] InHouseAds;

	// Use this for initialization
	void Start () 
	{
		int lRandNum = 0;

		for(int i=0; i<InHouseAds.Length;i++)
		{
			if(InHouseAds[i] != null)
			{
				InHouseAds[i].SetActive(false);
			}
		}

		// Keeps the device screen from dimming or sleeping while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		Achievement.SetActive (false);
		Info.SetActive (false);

		// During a tournament the main buttons are deactivated, leaving the won/lost dialog as the
		// only way on; CloseWonLost reactivates them.
		if(GlobalData.tournamentOnGoing)
		{
			Resume.SetActive(false);
			StartBtn.SetActive(false);
			Settings.SetActive(false);
		}
		else
		{
			dlgSelectTeam.SetBool ("isHidden", true);
		}

		TL = GetComponent<TorunamentLogic> ();

		// Moves the side menu down by its own height so it starts off-screen; for example, a y of
		// 0 with a height of 300 becomes -300. ToggleMenu's animation brings it back into view.
		RectTransform rt2 = contentPanel.gameObject.transform as RectTransform;
		Vector2 panelPos = rt2.anchoredPosition;
		panelPos.y -= rt2.rect.height;
		rt2.anchoredPosition = panelPos;	

		Won.SetActive (false);
		Lost.SetActive (false);

		if (GlobalData.tournamentOnGoing) 
		{
			OpenWonLost ();
		} 

		// The integer overload of Random.Range excludes its maximum, so this yields only 0 or 1.
		lRandNum = Random.Range(0,2);

		if(InHouseAds[lRandNum]!=null)
		{
			InHouseAds[lRandNum].SetActive(true);
		}
	}

	// Loads the cricket scene
	public void StartGame()
	{
		// Loads the scene by name, so a scene called "Cricket" must be in the build settings.
		Application.LoadLevel("Cricket");
	}
		
	public void OpenShooterGameAd()
	{
		// Stores the click in GlobalData's analytics fields before handing the store link to the
		// OS.
		GlobalData.SendAnalytics = true;
		GlobalData.AnalyticsString = "Shooter House ad clicked";
		Application.OpenURL("market://details?id=com.example.shootergame");
	}

	public void OpenSelfieGameAd()
	{
		GlobalData.SendAnalytics = true;
		GlobalData.AnalyticsString = "Selfie House ad clicked";
		Application.OpenURL("market://details?id=com.example.selfiegame");
	}

	public void OpenCricketGameAd()
	{
		GlobalData.SendAnalytics = true;
		GlobalData.AnalyticsString = "Cricket House ad clicked";
		Application.OpenURL("market://details?id=com.example.cricketgame");
	}

	// Opens the info dialog
	public void OpenInfo()
	{
		resumeButton.SetBool ("isHidden", true);
		startButton.SetBool ("isHidden", true);
		settingsButton.SetBool ("isHidden", true);
		dlgWonLost.SetBool ("isHidden", true);
		Info.SetActive (true);
	}

	// Closes the info dialog
	public void CloseInfo()
	{
		// While a tournament is running, closing Info returns to the won/lost dialog instead of
		// the main buttons, matching what Start shows.
		if (GlobalData.tournamentOnGoing) 
		{
			dlgWonLost.SetBool ("isHidden", false);
			Info.SetActive (false);
		} 
		else 
		{
			resumeButton.SetBool ("isHidden", false);
			startButton.SetBool ("isHidden", false);
			settingsButton.SetBool ("isHidden", false);
			Info.SetActive (false);
		}
	}

	public void CloseAchievement()
	{
		if (GlobalData.tournamentOnGoing) 
		{
			dlgWonLost.SetBool ("isHidden", false);
			Achievement.SetActive (false);
		} 
		else 
		{
			resumeButton.SetBool ("isHidden", false);
			startButton.SetBool ("isHidden", false);
			settingsButton.SetBool ("isHidden", false);
			Achievement.SetActive (false);
		}
	}

	public void OpenAchievement()
	{
		resumeButton.SetBool ("isHidden", true);
		startButton.SetBool ("isHidden", true);
		settingsButton.SetBool ("isHidden", true);
		dlgWonLost.SetBool ("isHidden", true);
		Achievement.SetActive (true);

		// Clears every digit object first so the digits from an earlier opening do not stay
		// visible.
		for (int i=0;i<LowerNibble.Length;i++)
		{
			LowerNibble [i].SetActive (false);
			HigherNibble [i].SetActive (false);
		}

		// Splits the win count into its units and tens digits. For 37 that gives LowNib 7 and
		// HighNib2 3. For 123, HighNib is 12 and HighNib2 is 2, so only "23" is shown.
		int LowNib = GlobalData.TournamentWinCount % 10;
		int HighNib =  GlobalData.TournamentWinCount/10;
		int HighNib2  = HighNib % 10;
		LowerNibble [LowNib].SetActive (true);
		HigherNibble [HighNib2].SetActive (true);
	}

	public void OpenWonLost()
	{
		resumeButton.SetBool ("isHidden", true);
		startButton.SetBool ("isHidden", true);
		settingsButton.SetBool ("isHidden", true);
		// Enables the Animator before setting the bool so the show animation actually plays.
		dlgWonLost.enabled = true;
		dlgWonLost.SetBool ("isHidden", false);

		// Shows exactly one of Won or Lost, based on GlobalData.MacthWin; CloseWonLost hides both
		// again.
		if (GlobalData.MacthWin) 
		{
			Won.SetActive (true);
		} else 
		{
			Lost.SetActive (true);
		}
	}

	public void CloseWonLost()
	{
		Resume.SetActive (true);
		StartBtn.SetActive (true);
		Settings.SetActive (true);

		resumeButton.SetBool ("isHidden", false);
		startButton.SetBool ("isHidden", false);
		settingsButton.SetBool ("isHidden", false);
		dlgWonLost.SetBool ("isHidden", true);
		Won.SetActive (false);
		Lost.SetActive (false);
	}

	/// <summary>
	/// Hides every menu element, including the select-team and won/lost dialogs, before the loading
	/// screen covers the menu.
	/// </summary>
	public void OpenVS()
	{
		resumeButton.SetBool ("isHidden", true);
		startButton.SetBool ("isHidden", true);
		settingsButton.SetBool ("isHidden", true);
		dlgSelectTeam.SetBool ("isHidden", true);
		dlgWonLost.SetBool ("isHidden", true);
	}

	public void CloseVS()
	{
		
			resumeButton.SetBool ("isHidden", false);
			startButton.SetBool ("isHidden", false);
			settingsButton.SetBool ("isHidden", false);
		
	}

	public void OpenSettings()
	{
		resumeButton.SetBool ("isHidden", true);
		startButton.SetBool ("isHidden", true);
		settingsButton.SetBool ("isHidden", true);
		dialog.enabled = true;
		dialog.SetBool ("isHidden", false);
	}

	// Closes the settings dialog
	public void CloseSettings()
	{
		resumeButton.SetBool ("isHidden", false);
		startButton.SetBool ("isHidden", false);
		settingsButton.SetBool ("isHidden", false);
		dialog.SetBool ("isHidden", true);
	}


	public void OpenSelectTeam()
	{
		resumeButton.SetBool ("isHidden", true);
		startButton.SetBool ("isHidden", true);
		settingsButton.SetBool ("isHidden", true);
		dlgSelectTeam.enabled = true;
		dlgSelectTeam.SetBool ("isHidden", false);
	}

	public void CloseSelectTeam()
	{
		resumeButton.SetBool ("isHidden", false);
		startButton.SetBool ("isHidden", false);
		settingsButton.SetBool ("isHidden", false);
		dlgSelectTeam.SetBool ("isHidden", true);
	}

	// Toggles the side menu
	public void ToggleMenu()
	{
		contentPanel.enabled = true;
		// Reads the panel's current state and gives the gear the same flipped value, so the two
		// animations stay in step.
		bool hidden = contentPanel.GetBool("isHidden");
		contentPanel.SetBool("isHidden", !hidden);
		gearImage.enabled = true;
		gearImage.SetBool ("isHidden", !hidden);
	}

	public void vSelectAustraliaTeam ()
	{     
		// Every team handler follows the same order: hide the menu, set the team in GlobalData,
		// build that team's matches, then show the loading screen.
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.AUS;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vSelectIndiaTeam ()
	{     
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.IND;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vSelectPakistanTeam ()
	{     
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.PAK;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vSelectSriLankaTeam ()
	{      
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.SRL;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vSelectSouthAfricaTeam ()
	{       
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.SA;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vSelectEnglandTeam ()
	{      
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.ENG;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vSelectNewzLandTeam ()
	{      
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.NZ;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	/// <summary>
	/// Shows only the loading screen; it neither hides the menu nor rebuilds matches.
	/// </summary>
	public void ResumeGame()
	{
		LoadingScreen1.SetActive (true);
	}

	public void vSelectWestIndiesTeam ()
	{     
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.WI;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vSelectBangladeshTeam ()
	{      
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.BAN;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vSelectZimbabveTeam ()
	{      
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.ZIM;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vSelectAfghanTeam ()
	{       
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.AFG;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vSelectNetherlandTeam ()
	{      
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.NL;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vSelectUAE_Team ()
	{ 
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.UAE;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vSelectIrlandTeam ()
	{     
		OpenVS ();
		GlobalData.CurrentSelectedTeam = MiroNorConsts.TEAMS.IL;
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vRestartTournament()
	{
		OpenVS ();
		// Rebuilds the matches for the team already stored in GlobalData.CurrentSelectedTeam, so a
		// team must have been selected earlier.
		TL.CalculateTournamentMatches (GlobalData.CurrentSelectedTeam, 7);
		LoadingScreen1.SetActive (true);
	}

	public void vPlayNextMatch()
	{
		// Keeps the existing match list and only moves on to loading.
		OpenVS ();
		LoadingScreen1.SetActive (true);
	}

}
