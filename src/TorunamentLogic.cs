/*
 * Builds a tournament schedule into GlobalData when none is in progress: distinct random opponents
 * excluding the player's team, with difficulty rising toward the last three matches, which the
 * score animation treats specially via TotalMatchesInTournament.
 */
using UnityEngine;

public class TorunamentLogic : MonoBehaviour {

	private int MatchHistoryIndex;
	private int[] MatchHistory = new int[14];
	
	// Use this for initialization
	void Start ()
	{
	
		if (GlobalData.tournamentOnGoing == false)
		{
		    GlobalData.TournamentMatchIndex = 0;
			GlobalData.MatchWinCount = 0;
			CalculateTournamentMatches(GlobalData.CurrentSelectedTeam, 7);
			// The win total persists across sessions in PlayerPrefs, reading 0 when the key is
			// absent.
			GlobalData.TournamentWinCount = PlayerPrefs.GetInt(GlobalData.TourWinKey);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// For seven matches, slots 0–1 get difficulty 0 and teams 0–12, slots 2–3 difficulty 1, and
	/// slots 4–6 difficulties 2, 3 and 4. TotalMatches must be at least 5.
	/// </summary>
	public void CalculateTournamentMatches(MiroNorConsts.TEAMS enSelectedTeamName, int TotalMatches)
	{
	
		MatchHistoryIndex = 0;
		GlobalData.MatchWinCount = 0;
		GlobalData.TournamentMatchIndex = 0;
		GlobalData.TotalMatchesInTournament = TotalMatches;
		for(int i = 0; i < TotalMatches-5; i++)
		{
			GlobalData.TournamentMatches[i] = (int)GetUniqueOpponent(enSelectedTeamName, 0,13);
			GlobalData.MatchDiffcultyLevel[i] = 0;
		}
		
		for(int i=(TotalMatches-5); i < (TotalMatches-3); i++)
		{
			GlobalData.TournamentMatches[i] = (int)GetUniqueOpponent(enSelectedTeamName, 0,13);
			GlobalData.MatchDiffcultyLevel[i] = 1;
		}
		// The final three draw only team indexes 0-6, because Random.Range excludes its integer
		// maximum. They differ among themselves, but may repeat a pool opponent.
		MatchHistoryIndex = 0;
		GlobalData.TournamentMatches[TotalMatches-3] = (int)GetUniqueOpponent(enSelectedTeamName, 0,7);
		GlobalData.MatchDiffcultyLevel[TotalMatches-3] = 2;
		GlobalData.TournamentMatches[TotalMatches-2] = (int)GetUniqueOpponent(enSelectedTeamName, 0,7);
		GlobalData.MatchDiffcultyLevel[TotalMatches-2] = 3;
		GlobalData.TournamentMatches[TotalMatches-1] = (int)GetUniqueOpponent(enSelectedTeamName, 0,7);
		GlobalData.MatchDiffcultyLevel[TotalMatches-1] = 4;
	}
	
	/// <summary>
	/// Redraws until the index is neither the player's team nor among the MatchHistoryIndex entries
	/// drawn since the last reset, then records it; the loop only ends if such a team exists in
	/// range, and MatchHistory holds 14 entries.
	/// </summary>
	MiroNorConsts.TEAMS GetUniqueOpponent(MiroNorConsts.TEAMS SelectedTeamName, int MinRange, int MaxRange)
	{
		bool IsUnique = false;
		int tempTeamIndex = (int)SelectedTeamName;
		MiroNorConsts.TEAMS tempTeamName = SelectedTeamName;
		
		while( (IsUnique == false) || (tempTeamName == SelectedTeamName))
		{	
			tempTeamIndex = Random.Range(MinRange, MaxRange);
			tempTeamName = (MiroNorConsts.TEAMS)tempTeamIndex;
			IsUnique = true;
			for(int i = 0; i < MatchHistoryIndex; i++)
			{
				if(tempTeamIndex == MatchHistory[i])
				{
					IsUnique = false;
					break;
				}
			}
		}
		
		//Add to Match History
		MatchHistory[MatchHistoryIndex] = tempTeamIndex;
		MatchHistoryIndex++;
		
		return tempTeamName;
	}
}
