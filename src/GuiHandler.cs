/*
 * Mirrors the shared GlobalData scoring state into the Text elements under this object: the
 * target, the score with wickets lost, and six per-ball slots. Start fills every text once, and
 * OnGUI then refreshes the score and the balls already bowled about once a second. Each text is
 * matched by a substring of its name, so its slot comes from the name alone, not from its place in
 * the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiHandler : MonoBehaviour {


	private Text[] texts;

	/// <summary>
	/// Start overwrites this with the current time, so the first refresh comes about a second after
	/// Start.
	/// </summary>
	private float sec = 1f;
	

	void Start () {
		// store the (empty) Text elements
		sec = Time.time;
		texts = GetComponentsInChildren<Text>();


		foreach(Text t in texts)
		{
			// The name checks are separate ifs, so a text whose name holds several of these
			// substrings is written more than once, and the last match wins.
			if( t.name.Contains("Tar"))
				t.text = "Target: " + GlobalData.TargetScore.ToString();
			if( t.name.Contains("Scor"))
				t.text = "Score: " + GlobalData.CurrentScore.ToString()+"/"+GlobalData.WicketsLost;
			if( t.name.Contains("One") )
			{
				// In Start a slot value of 0 shows "-", -2 shows "W", and anything else shows the
				// number, so 4 shows "4".
				if(GlobalData.ScoreArray[0] == 0)
					t.text = "-";
				else if(GlobalData.ScoreArray[0] != -2)
					t.text = GlobalData.ScoreArray[0].ToString();
				else
					t.text = "W";
			}
			if( t.name.Contains("Two") )
			{
				if(GlobalData.ScoreArray[1] == 0)
					t.text = "-";
				else if(GlobalData.ScoreArray[1] != -2)
					t.text = GlobalData.ScoreArray[1].ToString();
				else
					t.text = "W";
			}
			if( t.name.Contains("Three") )
			{
				if(GlobalData.ScoreArray[2] == 0)
					t.text = "-";
				else if(GlobalData.ScoreArray[2] != -2)
					t.text = GlobalData.ScoreArray[2].ToString();
				else
					t.text = "W";
			}
			if( t.name.Contains("Four") )
			{
				if(GlobalData.ScoreArray[3] == 0)
					t.text = "-";
				else if(GlobalData.ScoreArray[3] != -2)
					t.text = GlobalData.ScoreArray[3].ToString();
				else
					t.text = "W";
			}
			if( t.name.Contains("Five") )
			{
				if(GlobalData.ScoreArray[4] == 0)
					t.text = "-";
				else if(GlobalData.ScoreArray[4] != -2)
					t.text = GlobalData.ScoreArray[4].ToString();
				else
					t.text = "W";
			}
			if( t.name.Contains("Six") )
			{
				if(GlobalData.ScoreArray[5] == 0)
					t.text = "-";
				else if(GlobalData.ScoreArray[5] != -2)
					t.text = GlobalData.ScoreArray[5].ToString();
				else
					t.text = "W";
			}
				
		}
	}




	void OnGUI() {

		// sec holds the time of the last refresh, so the texts refresh about once per second
		// however many times a frame OnGUI is called. The target text is never refreshed.
		if (Time.time - sec >= 1f)
		{
			foreach( Text t in texts)
			{
				if( t.name.Contains("Scor"))
					t.text = "Score: " + GlobalData.CurrentScore.ToString()+"/"+GlobalData.WicketsLost;
				// Slot n is rewritten only once BallIndex has reached n and startBowling is false.
				// With BallIndex 3, slots One to Three update while Four to Six keep what Start
				// wrote. There is no "-" case here, so a 0 shows "0".
				if( t.name.Contains("One") && GlobalData.BallIndex >= 1 && ! GlobalData.startBowling)
				{
					if(GlobalData.ScoreArray[0] != -2)
						t.text = GlobalData.ScoreArray[0].ToString();
					else
						t.text = "W";
				}
				if( t.name.Contains("Two") && GlobalData.BallIndex >= 2 && ! GlobalData.startBowling)
				{
					if(GlobalData.ScoreArray[1] != -2)
						t.text = GlobalData.ScoreArray[1].ToString();
					else
						t.text = "W";
				}
				if( t.name.Contains("Three") && GlobalData.BallIndex >= 3 && ! GlobalData.startBowling)
				{
					if(GlobalData.ScoreArray[2] != -2)
						t.text = GlobalData.ScoreArray[2].ToString();
					else
						t.text = "W";
				}
				if( t.name.Contains("Four") && GlobalData.BallIndex >= 4 && ! GlobalData.startBowling)
				{
					if(GlobalData.ScoreArray[3] != -2)
						t.text = GlobalData.ScoreArray[3].ToString();
					else
						t.text = "W";
				}
				if( t.name.Contains("Five") && GlobalData.BallIndex >= 5 && ! GlobalData.startBowling)
				{
					if(GlobalData.ScoreArray[4] != -2)
						t.text = GlobalData.ScoreArray[4].ToString();
					else
						t.text = "W";
				}
				if( t.name.Contains("Six") && GlobalData.BallIndex >= 6 && ! GlobalData.startBowling)
				{
					if(GlobalData.ScoreArray[5] != -2)
						t.text = GlobalData.ScoreArray[5].ToString();
					else
						t.text = "W";
				}
				
			}

			sec = Time.time;
		}
	}


}
