/*
 * Scales a sprite once at start for the screen: main and animation camera sprites go through
 * GlobalData.ResizeSpriteToScreen, menu sprites through a fixed reference resolution.
 */
using UnityEngine;


public class SpriteScale : MonoBehaviour {
	
	public Camera UsedCam;
	public bool MainCamera;
	public bool AnimCamera;
	public bool MenuCamera;
	
	private Vector2 OriginalScalFactors = new Vector2(1.0f,1.0f);

	// Use this for initialization
	void Start () {
	
		if (MainCamera)
		{
			OriginalScalFactors = GlobalData.MainCamScaleFactor;
			GlobalData.ResizeSpriteToScreen(gameObject, UsedCam, OriginalScalFactors);
		}
		else if(AnimCamera)
		{
			OriginalScalFactors = GlobalData.AnimCamScaleFactor;
			GlobalData.ResizeSpriteToScreen(gameObject, UsedCam, OriginalScalFactors);
		}
		else if(MenuCamera)
		{
			OriginalScalFactors = GlobalData.MenuCamScaleFactor;
			vResizeSprites();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void vResizeSprites()
	{
		float screenHeight = Screen.height;
		float screenWidth = Screen.width;
		float targetHeight = 761;
		float targetWidth = 1440;
		float scaleFactorY = screenHeight/targetHeight;
		float scaleFactorX = screenWidth/targetWidth;
		// Multiplies the existing scale, so each call compounds; at 1920×1080 against 1440×761, x
		// grows by 1.333 and y by about 1.419.
		Vector3 tempScale = gameObject.transform.localScale;
		tempScale.y *= scaleFactorY;
		tempScale.x *= scaleFactorX;
		gameObject.transform.localScale = tempScale;
	}
}
