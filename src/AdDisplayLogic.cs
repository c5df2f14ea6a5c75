/*
 * Shows one ad through the assigned Chartboost handler on the first frame after being enabled,
 * then after about 0.2 seconds loads the menu scene and deactivates itself.
 */
using UnityEngine;

/// <summary>
/// Ad display logic.
/// </summary>
public class AdDisplayLogic : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		AdDisplayed = false;
		this.gameObject.SetActive (false);
	}

	public ChartboostHandler Chart;
	bool AdDisplayed;
	float RefTime;
	
	void Update ()
	{

		if(AdDisplayed == false)
		{
			Chart.DisplayAd ();
			AdDisplayed = true;
			RefTime = Time.time;
		}
		else if((Time.time - RefTime) > 0.2f)
		{
			Application.LoadLevel ("MenuScene");
			this.gameObject.SetActive (false);
		}
	
	}

	void OnEnable()
	{
		AdDisplayed = false;
	}


}
