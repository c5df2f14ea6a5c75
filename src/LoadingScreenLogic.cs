/*
 * Each loading screen hides itself at start and stays up for just over a second after being
 * enabled. It then shows the next screen and hides itself, or, if it is the last, starts the game.
 */
using UnityEngine;


public class LoadingScreenLogic : MonoBehaviour {


	public GameObject NextLoadingScreen; 
	public UIManager UI;

	public bool IsLastLoadingScreen;

	private float RefTimeforActivation;


	void Start () {
		gameObject.SetActive(false);
	}
	
	void Update () {

		if(Time.time - RefTimeforActivation > 1.0)
		{
			if(!IsLastLoadingScreen)
			{
				if(NextLoadingScreen != null)
				{
					NextLoadingScreen.SetActive(true);
				}
				gameObject.SetActive(false);
			}
			else
			{
				UI.StartGame();
			}
		}
	
	}

	void OnEnable()
	{
		RefTimeforActivation = Time.time;
	}
}
