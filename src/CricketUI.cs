/*
 * Shows and hides the team-selection dialog object through two public methods; Start does nothing.
 */
using UnityEngine;

public class CricketUI : MonoBehaviour {

    public GameObject dlgSelectTeam;

    // Use this for initialization
    void Start () {
	
	}
	
	public void OpenSelectTeam()
    {
        dlgSelectTeam.SetActive(true);
    }


    public void CloseSelectTeam()
    {
        dlgSelectTeam.SetActive(false);
    }
}
