/*
 * Plays umpire signals on an Animator run at 0.2 speed. Keys 1 to 5, or the public Play methods,
 * fire the Six, Four, NoBall, Out or Wide trigger and restart the timer. Once more than a second
 * has passed since the last trigger, every frame in which layer 0 reports no clip state clears all
 * five triggers, so a trigger that was never consumed does not fire later.
 */
using UnityEngine;

public class EmpireAnim : MonoBehaviour {
	private Animator myAnimator;
	
	private float AnimationSpeed;
	
	private float RefTime;
	
	private bool bAnimationActive;
	// Use this for initialization
	void Start () {
		AnimationSpeed=0.2f;

		myAnimator=GetComponent<Animator>();
		myAnimator.speed=AnimationSpeed;
		bAnimationActive=false;
		
		myAnimator.ResetTrigger("Six");
		myAnimator.ResetTrigger("Four");
		myAnimator.ResetTrigger("NoBall");
		myAnimator.ResetTrigger("Out");
		myAnimator.ResetTrigger("Wide");
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, so holding a key sets the trigger again
		// and restarts the timer on each of those frames.
		if(Input.GetKey (KeyCode.Alpha1))
		{
			PlayEmpireSix();
		}
		
		if(Input.GetKey (KeyCode.Alpha2))
		{
			PlayEmpireFour();
		}
		
		if(Input.GetKey (KeyCode.Alpha3))
		{
			PlayEmpireNoBall();
		}
		
		if(Input.GetKey (KeyCode.Alpha4))
		{
			PlayEmpireOut();
		}
		
		if(Input.GetKey (KeyCode.Alpha5))
		{
			PlayEmpireWide();
		}
		
		if(bAnimationActive==true)
		{
			if(Time.time>RefTime+1.0f)
			{
				AnimationInfo[] _AnimatorInfo=myAnimator.GetCurrentAnimationClipState(0);
				if(_AnimatorInfo.Length==0)
				{
					myAnimator.ResetTrigger("Six");
					myAnimator.ResetTrigger("Four");
					myAnimator.ResetTrigger("NoBall");
					myAnimator.ResetTrigger("Out");
					myAnimator.ResetTrigger("Wide");
				}
			}
		}
		
	}
	
	public void PlayEmpireSix()
	{
		bAnimationActive =true;
		RefTime=Time.time;
		myAnimator.SetTrigger("Six");
	}
	
	public void PlayEmpireFour()
	{
		bAnimationActive =true;
		RefTime=Time.time;
		myAnimator.SetTrigger("Four");
	}
	
	public void PlayEmpireNoBall()
	{
		bAnimationActive =true;
		RefTime=Time.time;
		myAnimator.SetTrigger("NoBall");
	}
	
	public void PlayEmpireOut()
	{
		bAnimationActive =true;
		RefTime=Time.time;
		myAnimator.SetTrigger("Out");
	}
	
	public void PlayEmpireWide()
	{
		bAnimationActive =true;
		RefTime=Time.time;
		myAnimator.SetTrigger("Wide");
	}
}
