/*
 * Drives the bowler's Animator, run at 0.8 speed. While GlobalData.startBowling is set, every four
 * seconds it fires the "Spin" or "Fast" trigger, chosen by MiroNorConsts.BallerBehaviour; keys 1
 * and 2 set that behaviour and fire at once. On start it hides the ball, finds the GameController
 * by its tag and has it place a new ball target. About 1.5 seconds after the latest trigger the
 * ball is shown again, and both triggers are cleared if layer 0 reports no clip state.
 */
using UnityEngine;

public class BowlerAnim : MonoBehaviour {
	
	private Animator myAnimator;
	
	private float AnimationSpeed;
	
	private float RefTime;

	private bool bAnimationActive;

    public GameObject ball;
    private GameObject gameController;
    private GameController gc;

    private float ReftimeForStartBowling;
	// Use this for initialization
	void Start () {
        ball.SetActive(false);
        AnimationSpeed = 0.8f;
		myAnimator=GetComponent<Animator>();
		myAnimator.speed=AnimationSpeed;
		bAnimationActive=false;
		
		myAnimator.ResetTrigger("Fast");
		myAnimator.ResetTrigger("Spin");
        gameController = GameObject.FindGameObjectWithTag("GameController");
        gc = gameController.GetComponent<GameController>();
        gc.setBallTargetPosition();
        ReftimeForStartBowling = Time.time;
    }
	
	// Update is called once per frame
	void Update () {
        // The reference time is reset each time four seconds pass, even when bowling is off, so
        // automatic bowls come at most once per four seconds.
        if (Time.time > ReftimeForStartBowling + 4.0f)
        {
            ReftimeForStartBowling = Time.time;
            if (GlobalData.startBowling == true)
            {
                if (MiroNorConsts.BallerBehaviour == (int)MiroNorConsts.BALLERTYPE.SPIN)
                {
                    PlaySpinBowler();
                }
                else
                {
                    PlayFastBowler();
                }
            }
        }

        if(Input.GetKey (KeyCode.Alpha1))
		{
            MiroNorConsts.BallerBehaviour = (int)MiroNorConsts.BALLERTYPE.FAST;
            PlayFastBowler();
        }
		
        if(Input.GetKey (KeyCode.Alpha2))
		{
            MiroNorConsts.BallerBehaviour = (int)MiroNorConsts.BALLERTYPE.SPIN;
            PlaySpinBowler();
        }

        if(bAnimationActive==true)
		{
			// Each trigger restarts RefTime, so the ball appears 1.5 s after the most recent one,
			// and holding key 1 or 2 keeps postponing it.
			if(Time.time>RefTime+1.5f)
			{
				bAnimationActive=false;
				
				ball.SetActive(true);
				AnimationInfo[] _AnimatorInfo=myAnimator.GetCurrentAnimationClipState(0);
				if(_AnimatorInfo.Length==0)
				{
					myAnimator.ResetTrigger("Fast");
					myAnimator.ResetTrigger("Spin");
				}
			}
		}
	}
	

	void PlayFastBowler()
	{
        
        bAnimationActive =true;
		RefTime=Time.time;
		myAnimator.SetTrigger("Fast");
	}
	
	void PlaySpinBowler()
	{
		bAnimationActive =true;
		RefTime=Time.time;
		myAnimator.SetTrigger("Spin");
	}
	
}
