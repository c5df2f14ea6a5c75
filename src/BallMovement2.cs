/*
 * Component declaring a PlayShot entry point taking a destination point and ball speed.
 */
using UnityEngine;

public class BallMovement2 : MonoBehaviour 
{
	public void PlayShot(Vector3 DestinationPoint, float BallSpeed)
	{
	}
}
