/*
 * Runs one match of a tournament and keeps its state in the static GlobalData. Start shows the
 * player's team and the scheduled opponent, sets the target score from the match difficulty,
 * resets the per-match counters and loads the saved score and tournament wins. While the game is
 * not paused, Update turns button presses into shots, starts each delivery on space or the Ready
 * button, and calls GlobalData.DecideGameOutcome once the ball and animations are done. After a
 * second of pause it shows the win or loss animation once, advances the match index, awards points
 * by tournament stage and saves a new best score.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    public GameObject CricketBall;
    public GameObject AnimatedBall;
    
    public GameCenter GameCenter;
    public GooglePlayServices GooglePlayServices;


    public Rect TimingRect;
    private GUIBarScript TimingBarScript;
    public GameObject TimingBarObject;

    private GUIBarScript PlacementBarScript;
    public GameObject PlacementBarObject;

    private float RefTimeforGamePause;
    private float RefTimeforOutComeEvaluation;

    private bool BallDelivered;
    public UserInputs UI;

    public GameObject WonAnimObject;
    public GameObject LostAnimObject;
    public GameObject[] Group1Team;
    public GameObject[] Group2Team;
    public GameObject[] MatchType;

    public GameObject[] TeamBatsman;
    public GameObject[] TeamBowler;

    /// <summary>
    /// Set once the end-of-match result has been handled, so the paused branch of Update awards
    /// points and advances the match index only once per match.
    /// </summary>
    private bool AnimOnGoing;
    private Vector3 TempDist;
    private Vector3 TargetPositionVector;
    public GameObject ballTarget;
    // Use this for initialization
    void Start () {

        // Random spot inside the pitch bounds from MiroNorConsts that keeps the target's height;
        // setBallTargetPosition recomputes it the same way and also moves the target.
        TargetPositionVector = new Vector3(Random.Range(MiroNorConsts.pitchValidLeft, MiroNorConsts.pitchValidRight),
                                           ballTarget.transform.position.y, 
                                           Random.Range(MiroNorConsts.pitchValidStart, MiroNorConsts.pitchValidEnd));

        TempDist = new Vector3(0.0f, 0.0f, 0.0f);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        AnimOnGoing = false;

        // Every team object is hidden first, so only the two sides enabled below remain visible; a
        // null entry in any of the four arrays would throw here.
        vDisableAllTeams();

        TimingBarScript = TimingBarObject.GetComponent<GUIBarScript>();
        PlacementBarScript = PlacementBarObject.GetComponent<GUIBarScript>();
        Time.timeScale = 1.0f;

        BallDelivered = false;

        // BallInitPos is captured on the first run only, so a reloaded scene keeps the position
        // from the first load; vPlayShot puts the animated ball back there before each shot.
        if (MiroNorConsts.FirstTimeRun == true)
        {
            MiroNorConsts.FirstTimeRun = false;
            MiroNorConsts.BallInitPos = this.gameObject.transform.position;
        }

        // Group1Team and TeamBatsman are indexed by the player's team, while Group2Team and
        // TeamBowler use the opponent stored for the current match, so each array must follow the
        // same team ordering.
        Group1Team[(int)GlobalData.CurrentSelectedTeam].SetActive(true);
        Group2Team[GlobalData.TournamentMatches[GlobalData.TournamentMatchIndex]].SetActive(true);

        TeamBatsman[(int)GlobalData.CurrentSelectedTeam].SetActive(true);
        TeamBowler[GlobalData.TournamentMatches[GlobalData.TournamentMatchIndex]].SetActive(true);

        GlobalData.SendAnalytics = true;
        // Unity's int Random.Range excludes its maximum, so LOW gives a target of 5 to 7 and
        // EXTREME gives 15 to 19. A difficulty with no case leaves TargetScore and AnalyticsString
        // as they were, yet SendAnalytics is already set.
        switch ((MiroNorConsts.DIFFICULTY)GlobalData.MatchDiffcultyLevel[GlobalData.TournamentMatchIndex])
        {
            case MiroNorConsts.DIFFICULTY.LOW:
                GlobalData.AnalyticsString = "PoolMatch LowDiff Started";
                MatchType[0].SetActive(true);
                GlobalData.TargetScore = Random.Range(5, 8);
                break;
            case MiroNorConsts.DIFFICULTY.LOWMEDIUM:
                GlobalData.AnalyticsString = "PoolMatch HighDiff Started";
                MatchType[0].SetActive(true);
                GlobalData.TargetScore = Random.Range(8, 10);
                break;
            case MiroNorConsts.DIFFICULTY.MEDIUM:
                GlobalData.AnalyticsString = "QuarterFinal Started";
                MatchType[1].SetActive(true);
                GlobalData.TargetScore = Random.Range(10, 13);
                break;
            case MiroNorConsts.DIFFICULTY.HIGH:
                GlobalData.AnalyticsString = "SemiFinal Started";
                MatchType[2].SetActive(true);
                GlobalData.TargetScore = Random.Range(13, 15);
                break;
            case MiroNorConsts.DIFFICULTY.EXTREME:
                GlobalData.AnalyticsString = "Final Started";
                MatchType[3].SetActive(true);
                GlobalData.TargetScore = Random.Range(15, 20);
                break;
            default:
                break;
        }

        GlobalData.BallIndex = 0;
        GlobalData.GameEnded = false;
        GlobalData.WicketsLost = 0;
        GlobalData.MacthWin = false;
        GlobalData.CurrentScore = 0;
        GlobalData.GamePaused = false;

        // One entry per ball of the over; vPlayShot writes the runs at BallIndex - 1.
        for(int i=0;i<6;i++)
        {
            GlobalData.ScoreArray[i] = 0;
                
        }

        
        setBallTargetPosition();

        // PlayerPrefs.GetInt returns 0 for a missing key, so a first game starts from a score of
        // zero.
        GlobalData.PlayerScore = PlayerPrefs.GetInt(GlobalData.ScoreKey);
        GlobalData.TournamentWinCount = PlayerPrefs.GetInt(GlobalData.TourWinKey);
    }
	
	void OnGUI()
    {
    }

    // Update is called once per frame
    void Update () {

        // RefTimeforGamePause is refreshed on every unpaused frame, so it holds the moment play
        // paused and the result appears a second later; the return stops the rest of Update while
        // paused.
        if (GlobalData.GamePaused == true)
        {

            if (Time.time > RefTimeforGamePause + 1.0f)
            {
                if (AnimOnGoing == false)
                {
                    if (GlobalData.MacthWin == true)
                    {
                        GlobalData.MatchWinCount++;
                        WonAnimObject.SetActive(true);
                    }
                    else
                    {
                        LostAnimObject.SetActive(true);
                    }
                    GlobalData.TournamentMatchIndex++;
                    GlobalData.tournamentOnGoing = true;
                    AnimOnGoing = true;
                    
                    // The stage is chosen from the index after the increment. With
                    // TotalMatchesInTournament of 8, for example, indexes up to 3 score as low
                    // pool, 4 and 5 as high pool, 6 as quarter-final, 7 as semi-final and 8 as the
                    // final.
                    if(GlobalData.TournamentMatchIndex<=(GlobalData.TotalMatchesInTournament-5))
                    {
                        GlobalData.SendAnalytics = true;
                        if (GlobalData.MacthWin == true)
                        {
                            GlobalData.PlayerScore += 100;
                            GlobalData.AnalyticsString = "PoolMatch LowDiff Win";
                        }
                        else
                        {
                            GlobalData.PlayerScore += 25;
                            GlobalData.AnalyticsString = "PoolMatch LowDiff Loss";
                        }
                    }
                    else if (GlobalData.TournamentMatchIndex <= (GlobalData.TotalMatchesInTournament - 3))
                    {
                        GlobalData.SendAnalytics = true;
                        if (GlobalData.MacthWin == true)
                        {
                            GlobalData.PlayerScore += 200;
                            GlobalData.AnalyticsString = "PoolMatch HighDiff Win";
                        }
                        else
                        {
                            GlobalData.PlayerScore += 50;
                            GlobalData.AnalyticsString = "PoolMatch HighDiff Loss";
                        }
                    }
                    else if (GlobalData.TournamentMatchIndex == (GlobalData.TotalMatchesInTournament - 2))
                    {
                        GlobalData.SendAnalytics = true;
                        if (GlobalData.MacthWin == true)
                        {
                            GlobalData.PlayerScore += 500;
                            GlobalData.AnalyticsString = "QuarterFinal Win";
                        }
                        else
                        {
                            GlobalData.PlayerScore += 125;
                            GlobalData.AnalyticsString = "QuarterFinal Loss";
                        }
                    }
                    else if (GlobalData.TournamentMatchIndex == (GlobalData.TotalMatchesInTournament - 1))
                    {
                        GlobalData.SendAnalytics = true;
                        if (GlobalData.MacthWin == true)
                        {
                            GlobalData.PlayerScore += 800;
                            GlobalData.AnalyticsString = "SemiFinal Win";
                        }
                        else
                        {
                            GlobalData.PlayerScore += 200;
                            GlobalData.AnalyticsString = "SemiFinal Loss";
                        }
                    }
                    else if (GlobalData.TournamentMatchIndex == GlobalData.TotalMatchesInTournament)
                    {
                        GlobalData.SendAnalytics = true;
                        if (GlobalData.MacthWin == true)
                        {
                            GlobalData.PlayerScore += 1000;
                            GlobalData.AnalyticsString = "Final Win";

                            // Tournament wins are saved at once, whereas the score is saved below
                            // only when it beats the stored best.
                            GlobalData.TournamentWinCount++;
                            PlayerPrefs.SetInt(GlobalData.TourWinKey, GlobalData.TournamentWinCount);
                        }
                        else
                        {
                            GlobalData.PlayerScore += 250;
                            GlobalData.AnalyticsString = "Final Loss";
                        }
                    }

                    // The leaderboard post happens only together with a new stored best, so equal
                    // or lower totals are neither saved nor posted.
                    if (GlobalData.PlayerScore > PlayerPrefs.GetInt(GlobalData.ScoreKey))
                    {
                        PlayerPrefs.SetInt(GlobalData.ScoreKey, GlobalData.PlayerScore);
                        GooglePlayServices.PostToLeaderboard();
                    }
                    
                }
            }
            return;
        }
        RefTimeforGamePause = Time.time;

        // A press plays a shot only on a ball in flight with no shot yet; the flags are cleared
        // either way.
        if (UI.LeftButtonPressed == true || UI.RightButtonPressed == true || UI.UPButtonPressed == true)
        {
            if (GlobalData.BowlingActive == true && GlobalData.shotPlayed == false)
            {
                // Left maps to "Off", otherwise Right to "Leg", otherwise Up to "St"; if several
                // are pressed in one frame, Left wins.
                vPlayShot(UI.LeftButtonPressed == true ? "Off" : (UI.RightButtonPressed == true ? "Leg" : "St"));
            }
            UI.LeftButtonPressed = false;
            UI.RightButtonPressed = false;
            UI.UPButtonPressed = false;
        }

        // Waits until bowling has stopped, no animation runs and at least two seconds have passed
        // since the delivery began; clearing BallDelivered makes the outcome get decided once per
        // delivery.
        if (BallDelivered == true && GlobalData.startBowling == false && GlobalData.AnimationActive == false)
        {
            if (Time.time > RefTimeforOutComeEvaluation + 2.0f)
            {
                BallDelivered = false;
                GlobalData.DecideGameOutcome();
            }
        }

        // A new ball starts only while the match is live, no bowling is in progress, the cricket
        // ball is inactive and no animation runs. On success Update returns early; otherwise the
        // Ready flag is cleared at the end, so a press that cannot start a ball is dropped rather
        // than kept for later.
        if (Input.GetKeyUp("space")==true || UI.ReadyButtonPressed==true )
        {
            if ( GlobalData.GameEnded == false)
            {
                if( GlobalData.startBowling == false)
                {
                    if( CricketBall.active == false)
                    {
                        if( GlobalData.AnimationActive == false)
                        {
                            UI.ReadyButtonPressed = false;
                            BallDelivered = true;
                            RefTimeforOutComeEvaluation = Time.time;
                            // Both bars go back to zero here, and vPlayShot sets them again when a
                            // shot connects.
                            TimingBarScript.vChangeBarValue(0);
                            PlacementBarScript.vChangeBarValue(0);
                            GlobalData.startBowling=true;
                            GlobalData.shotPlayed = false;
                            // BallIndex is 1-based after this increment, which is why vPlayShot
                            // stores the runs at BallIndex - 1.
                            if(GlobalData.BallIndex<=6)
                            {
                                GlobalData.BallIndex++;
                            }
                            return;
                        }
                    }
                    
                }
                
            }
        }
        UI.ReadyButtonPressed = false;
    }

    /// <summary>
    /// True only when the ball's local x lies strictly between -0.28 and 0.1; for example, x = 0
    /// counts as aligned and x = 0.2 does not.
    /// </summary>
    public bool IsBallAlingedWithWicket()
    {
        if (CricketBall.transform.localPosition.x < 0.1f)
        {
            if (CricketBall.transform.localPosition.x > -0.28f)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Vector from the ball to the current batsman, also kept in TempDist; vPlayShot uses its
    /// length to grade the timing.
    /// </summary>
    public Vector3 DistBatsmanBall()
    {
        TempDist = TeamBatsman[(int)GlobalData.CurrentSelectedTeam].transform.position - CricketBall.transform.position;
        return TempDist;
    }
    void vDisableAllTeams()
    {
        foreach (GameObject[] Teams in new GameObject[][] { Group1Team, Group2Team, TeamBatsman, TeamBowler })
        {
            foreach (GameObject Team in Teams)
            {
                Team.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The nearer the ball to the batsman, the more runs: under 0.5 a six, then a four, three, two
    /// and one up to 1.8. A press from farther is too early and plays nothing.
    /// </summary>
    void vPlayShot(string Side)
    {
        float Dist = DistBatsmanBall().magnitude;
        int Runs;
        string RunsWord;
        if (Dist < 0.5f) { Runs = 6; RunsWord = "Six"; }
        else if (Dist < 0.8f) { Runs = 4; RunsWord = "Four"; }
        else if (Dist < 1.1f) { Runs = 3; RunsWord = "Three"; }
        else if (Dist < 1.4f) { Runs = 2; RunsWord = "Two"; }
        else if (Dist < 1.8f) { Runs = 1; RunsWord = "One"; }
        else { return; }

        // Setting shotPlayed blocks further shots on this ball until the next delivery clears it.
        GlobalData.shotPlayed = true;
        GlobalData.ScoreArray[GlobalData.BallIndex - 1] = Runs;
        GlobalData.CurrentScore += Runs;
        // The timing bar fills more the nearer the ball is: Dist 0.9 gives 1 - 0.9/1.8 = 0.5, and
        // a six at Dist 0.5 gives about 0.72. Placement is 0 for Off, 0.5 for St and 1 for Leg.
        TimingBarScript.vChangeBarValue(1 - Dist / 1.8f);
        PlacementBarScript.vChangeBarValue(Side == "Off" ? 0f : (Side == "St" ? 0.5f : 1f));
        AnimatedBall.transform.position = MiroNorConsts.BallInitPos;
        // The clip name joins the side and the runs word, so "Leg" and "Four" give "LegFour"; the
        // last argument is true for fours and sixes only.
        AnimatedBall.GetComponent<BallMovement>().PlayShot(Side + RunsWord, 1.5f, Runs >= 4);
    }

   /// <summary>
   /// Moves ballTarget to a new random spot within the pitch bounds and keeps its height; both this
   /// class's Start and BowlerAnim's Start call it.
   /// </summary>
   public void setBallTargetPosition()
    {
            TargetPositionVector.x = Random.Range(MiroNorConsts.pitchValidLeft, MiroNorConsts.pitchValidRight);
            TargetPositionVector.y = ballTarget.transform.position.y;
            TargetPositionVector.z = Random.Range(MiroNorConsts.pitchValidStart, MiroNorConsts.pitchValidEnd);
            ballTarget.transform.position = TargetPositionVector;
    }

    /// <summary>
    /// Reads the live transform, so it returns wherever the target is now.
    /// </summary>
    public Vector3 getBallTargetPostion()
    {
        return ballTarget.transform.position;
    }

    public void enableBallTarget()
    {
        ballTarget.SetActive(true);
    }

    public void disableBallTarget()
    {
        ballTarget.SetActive(false);
    }

}
