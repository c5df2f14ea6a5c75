/*
 * Plays the wicket animation when another script sets GlobalData.PlayWicketOutAnim: it counts one
 * lost wicket, clears the flag so this happens once per request, fires the WicketOut trigger and
 * shows the out overlay. Once more than a second has passed since then, the trigger is cleared on
 * every frame in which layer 0 reports no clip state.
 */
using UnityEngine;

public class WicketAnim : MonoBehaviour {
	private Animator myAnimator;
	
	private float AnimationSpeed;
	
	private float RefTime;
	
	private bool bAnimationActive;
    public GameObject OutAnimObject;
	// Use this for initialization
	void Start () {
		AnimationSpeed=0.5f;

		myAnimator=GetComponent<Animator>();
		myAnimator.speed=AnimationSpeed;
		bAnimationActive=false;
		
		myAnimator.ResetTrigger("WicketOut");
	}
	
	// Update is called once per frame
	void Update () {
        if (GlobalData.PlayWicketOutAnim == true)
        {
            GlobalData.WicketsLost++;
            GlobalData.PlayWicketOutAnim = false;
            PlayWicketOut();
            OutAnimObject.SetActive(true);

        }

        if (bAnimationActive==true)
		{
			if(Time.time>RefTime+1.0f)
			{
				AnimationInfo[] _AnimatorInfo=myAnimator.GetCurrentAnimationClipState(0);
				if(_AnimatorInfo.Length==0)
				{
					myAnimator.ResetTrigger("WicketOut");
				}
			}
		}
	}
	
	void PlayWicketOut()
	{
		bAnimationActive =true;
		RefTime=Time.time;
		myAnimator.SetTrigger("WicketOut");
	}
}
