/*
 * Rescales a UI element's anchored position once at start, converting it from a reference size
 * chosen by camera flag to the used orthographic camera's visible size.
 */
using UnityEngine;

public class SpritePositionScale : MonoBehaviour {

	public Camera UsedCam;
	public bool MainCamera;
	public bool AnimCamera;
	public bool MenuCamera;
	
	private RectTransform	RT;
	private Vector3 OriginalScalFactors;
	
	// Use this for initialization
	void Start () {
		
		OriginalScalFactors = new Vector3(1.0f,1.0f,1.0f);
		RT = GetComponent<RectTransform>();
		ScaleSpritePosition();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void ScaleSpritePosition()
	{
		if (MainCamera)
		{
			OriginalScalFactors = GlobalData.MainCamScaleFactor;
		}
		else if(AnimCamera)
		{
			OriginalScalFactors = GlobalData.AnimCamScaleFactor;
		}
		else if(MenuCamera)
		{
			OriginalScalFactors = GlobalData.MenuCamScaleFactor;
		}
		
		float cameraHeight = UsedCam.orthographicSize * 2;
        Vector2 cameraSize = new Vector2(UsedCam.aspect * UsedCam.orthographicSize * 2, cameraHeight);
		Vector3 temp;
		temp = RT.anchoredPosition;
		// Each axis is multiplied by camera extent over reference; e.g. orthographicSize 5 gives
		// height 10, so a reference y of 10 leaves y unchanged. With no flag set the reference
		// stays 1.
		temp.y = temp.y * (cameraSize.y)/OriginalScalFactors.y;
        temp.x = temp.x * (cameraSize.x)/OriginalScalFactors.x;
		RT.anchoredPosition = temp;
	}
}
