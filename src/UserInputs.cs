/*
 * Latches UI button presses into public flags that other code polls; each press sets its flag
 * true, and nothing here clears it after Start resets all four.
 */
using UnityEngine;

public class UserInputs : MonoBehaviour {
	
	public bool RightButtonPressed;
	public bool LeftButtonPressed;
	public bool UPButtonPressed;
	public bool ReadyButtonPressed;
	// Use this for initialization
	void Start () {
	
		RightButtonPressed	= false;
		LeftButtonPressed	= false;
		UPButtonPressed		= false;
		ReadyButtonPressed 	= false;
	}
	
	void OnGUI () {
		
	}
					
	public void PressRightButtion()
	{
		RightButtonPressed	= true;
	}
	
	public void PressLeftButtion()
	{
		LeftButtonPressed	= true;
	}
	
	public void PressUpButtion()
	{
		UPButtonPressed		= true;
	}
	
	public void PressReadyButtion()
	{
		ReadyButtonPressed	= true;
	}
	
	void Update () {
	}
}
