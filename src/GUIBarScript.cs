using UnityEngine;

/// <summary>
/// A bar that fills from 0 (empty) to 1 (full) along its x scale.
/// </summary>
public class GUIBarScript : MonoBehaviour {

	public void vChangeBarValue(float Value)
	{
		Vector3 tempScale = transform.localScale;
		tempScale.x = Value;
		transform.localScale = tempScale;
	}
}
