/*
 * Builds the menu and cricket scenes out of the game's components and registers each builder with
 * the host under the name the scripts load. Each builder makes GameObjects, adds components and
 * fills their public fields with references to one another. The host runs Awake and OnEnable only
 * after a builder returns, so every field set after AddComponent is in place before any script
 * wakes. Objects made inactive stay out of frames until something activates them.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes that the scripts load by name, made from the game's own classes with their
/// public fields set as the scene files would set them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Engine.Load looks the builder up in its dictionary, so a name loaded without being
	/// registered throws; registering a name again replaces its builder.
	/// </summary>
	public static void Register()
	{
		Engine.Register("MenuScene", vMenuScene);
		Engine.Register("Cricket", vCricketScene);
	}

	/// <summary>
	/// A root when parent is null, otherwise a child listed under the parent; with active false it
	/// and its children stay out of frames and out of Show until SetActive(true).
	/// </summary>
	static GameObject vMake(string name, GameObject parent = null, bool active = true)
	{
		var lObject = new GameObject(name);
		lObject.transform.parent = parent?.transform;
		lObject.SetActive(active);
		return lObject;
	}

	static GameObject vMake(string name, Vector3 position)
	{
		var lObject = vMake(name);
		lObject.transform.position = position;
		return lObject;
	}

	/// <summary>
	/// Like vMake but with a RectTransform, for objects whose rect or anchoredPosition is set; it
	/// is always active.
	/// </summary>
	static GameObject vMakeRect(string name, GameObject parent = null)
	{
		var lObject = new GameObject(name, typeof(RectTransform));
		lObject.transform.parent = parent?.transform;
		return lObject;
	}

	static Animator vAnimator(string name, GameObject parent) { return vMake(name, parent).AddComponent<Animator>(); }

	static void vMenuScene()
	{
		var lCanvas = vMake("Canvas");
		lCanvas.AddComponent<TiltWindow>();
		var lMenu = vMake("Menu");
		var lUI = lMenu.AddComponent<UIManager>();
		lMenu.AddComponent<TorunamentLogic>();
		var lCricketUI = vMake("CricketUI").AddComponent<CricketUI>();
		vMake("GooglePlayServices").AddComponent<GooglePlayServices>();
		vMake("FlurryAnalytics").AddComponent<FlurryAnalytics>();
		vMake("Ads").AddComponent<ChartboostHandler>().DisplayStartupAd = true;

		lUI.resumeButton = vAnimator("Resume", lCanvas);
		lUI.startButton = vAnimator("Start", lCanvas);
		lUI.settingsButton = vAnimator("SettingsButton", lCanvas);
		// Resume, StartBtn and Settings are the objects of the three button animators, so
		// activating one and animating the other touch the same GameObject.
		lUI.Resume = lUI.resumeButton.gameObject;
		lUI.StartBtn = lUI.startButton.gameObject;
		lUI.Settings = lUI.settingsButton.gameObject;
		lUI.dialog = vAnimator("Settings", lCanvas);
		var lContentPanel = vMakeRect("ContentPanel", lCanvas);
		((RectTransform)lContentPanel.transform).rect = new Rect(0, 0, 200, 300);
		lUI.contentPanel = lContentPanel.AddComponent<Animator>();
		lUI.gearImage = vAnimator("Gear", lCanvas);
		lUI.dlgSelectTeam = vAnimator("SelectTeam", lCanvas);
		// The cricket UI and the menu share the one SelectTeam object, so either can show or hide
		// it.
		lCricketUI.dlgSelectTeam = lUI.dlgSelectTeam.gameObject;
		lUI.dlgWonLost = vAnimator("WonLost", lCanvas);
		lUI.Won = vMake("Won", lUI.dlgWonLost.gameObject);
		lUI.Lost = vMake("Lost", lUI.dlgWonLost.gameObject);

		lUI.Info = vMake("Info", lCanvas);
		lUI.Achievement = vMake("Achievement", lCanvas);
		// Ten children each for LowerNibble and HigherNibble, named Low0 to Low9 and High0 to
		// High9 and indexed 0 to 9 in their arrays.
		lUI.LowerNibble = Enumerable.Range(0, 10).Select(i => vMake("Low" + i, lUI.Achievement)).ToArray();
		lUI.HigherNibble = Enumerable.Range(0, 10).Select(i => vMake("High" + i, lUI.Achievement)).ToArray();

		var lLoading1 = vMake("Loading1", lCanvas).AddComponent<LoadingScreenLogic>();
		var lLoading2 = vMake("Loading2", lCanvas).AddComponent<LoadingScreenLogic>();
		// The loading screens form a chain: the first points to the second, the second is flagged
		// as last, and both hold the same UIManager.
		lLoading1.NextLoadingScreen = lLoading2.gameObject;
		lLoading2.IsLastLoadingScreen = true;
		lLoading1.UI = lLoading2.UI = lUI;
		lUI.LoadingScreen1 = lLoading1.gameObject;
		lUI.InHouseAds = new[] { vMake("ShooterAd", lCanvas), vMake("SelfieAd", lCanvas), vMake("CricketAd", lCanvas) };

		var lVolumeLabel = vMake("VolumeLabel", lUI.dialog.gameObject);
		lVolumeLabel.AddComponent<Text>();
		lVolumeLabel.AddComponent<ShowSliderValue>();
		var lLight = vMake("Light", lUI.dialog.gameObject);
		lLight.AddComponent<Light>();
		lLight.AddComponent<ChangeColor>();
		var lModel = vMake("Model", lUI.dialog.gameObject);
		lModel.AddComponent<Renderer>();
		lModel.AddComponent<ChangeColor>();
		vMake("Tips", lUI.dialog.gameObject).AddComponent<ActiveStateToggler>();
		vMake("Quit", lCanvas).AddComponent<ApplicationManager>();

		var lCamera = vMake("MenuCamera").AddComponent<Camera>();
		var lBackground = vMake("Background");
		lBackground.AddComponent<SpriteRenderer>();
		var lBackgroundScale = lBackground.AddComponent<SpriteScale>();
		lBackgroundScale.MenuCamera = true;
		lBackgroundScale.UsedCam = lCamera;
		var lTitle = vMakeRect("Title", lCanvas);
		((RectTransform)lTitle.transform).anchoredPosition = new Vector2(2, 3);
		var lTitleScale = lTitle.AddComponent<SpritePositionScale>();
		lTitleScale.MenuCamera = true;
		lTitleScale.UsedCam = lCamera;
	}

	/// <summary>
	/// A root banner whose ScoreAnimation refers to the shared umpire; callers set the flag that
	/// marks which banner it is.
	/// </summary>
	static ScoreAnimation vBanner(string name, EmpireAnim umpire)
	{
		var lBanner = vMake(name).AddComponent<ScoreAnimation>();
		lBanner.Umpire = umpire;
		return lBanner;
	}

	static void vCricketScene()
	{
		// The GameController tag lets GameObject.FindGameObjectWithTag("GameController") find this
		// object while it is active.
		var lControllerObject = vMake("GameController", new Vector3(0, 0, 15));
		lControllerObject.tag = "GameController";
		var lGC = lControllerObject.AddComponent<GameController>();
		lGC.UI = vMake("Controls").AddComponent<UserInputs>();
		lGC.GameCenter = vMake("GameCenter").AddComponent<GameCenter>();
		lGC.GooglePlayServices = vMake("GooglePlayServices").AddComponent<GooglePlayServices>();
		vMake("FlurryAnalytics").AddComponent<FlurryAnalytics>();

		var lMatchCamera = vMake("MatchCamera").AddComponent<Camera>();
		// AnimCamera starts inactive, so only MatchCamera is live until something activates it.
		var lAnimCamera = vMake("AnimCamera", null, false).AddComponent<Camera>();

		lGC.CricketBall = vMake("Ball", new Vector3(0, 0, -8));
		lGC.CricketBall.AddComponent<BallHandler>();
		// Made inactive after its BallHandler is added, so that handler gets no Awake or OnEnable
		// at load, only when SetActive(true) is called on the ball.
		lGC.CricketBall.SetActive(false);
		lGC.ballTarget = vMake("BallTarget", new Vector3(0, 0, -3.3f));
		var lHitBall = vMake("HitBall", new Vector3(0, 0, 15)).AddComponent<BallMovement>();
		lGC.AnimatedBall = lHitBall.gameObject;
		lGC.TimingBarObject = vMake("TimingBar");
		lGC.TimingBarObject.AddComponent<GUIBarScript>();
		lGC.PlacementBarObject = vMake("PlacementBar");
		lGC.PlacementBarObject.AddComponent<GUIBarScript>();

		// One object per TEAMS name, in the order Enum.GetNames gives, which is by the enum's
		// values; all four arrays are indexed the same way.
		var lTeams = Enum.GetNames(typeof(MiroNorConsts.TEAMS));
		lGC.Group1Team = lTeams.Select(t => vMake("Team1_" + t)).ToArray();
		lGC.Group2Team = lTeams.Select(t => vMake("Team2_" + t)).ToArray();
		lGC.TeamBatsman = lTeams.Select(t => vMake("Batsman_" + t, new Vector3(0, 0, -1.3f))).ToArray();
		lGC.TeamBowler = lTeams.Select(t => vMake("Bowler_" + t)).ToArray();
		foreach (var lBowler in lGC.TeamBowler)
		{
			lBowler.AddComponent<Animator>();
			lBowler.AddComponent<BowlerAnim>().ball = lGC.CricketBall;
		}
		// Four inactive match-type objects, index 0 for PoolMatch up to 3 for Final.
		lGC.MatchType = new[] { "PoolMatch", "QuarterFinal", "SemiFinal", "Final" }.Select(n => vMake(n, null, false)).ToArray();

		var lUmpireObject = vMake("Umpire");
		lUmpireObject.AddComponent<Animator>();
		var lUmpire = lUmpireObject.AddComponent<EmpireAnim>();
		var lWicket = vMake("Wicket");
		lWicket.AddComponent<Animator>();
		var lWicketAnim = lWicket.AddComponent<WicketAnim>();

		// The four, six and out banners differ only by their flag; OutBanner is also the wicket
		// animation's OutAnimObject.
		var lFour = vBanner("FourBanner", lUmpire);
		lFour.Boundary = true;
		var lSix = vBanner("SixBanner", lUmpire);
		lSix.Sixer = true;
		var lOut = vBanner("OutBanner", lUmpire);
		lOut.Out = true;
		lWicketAnim.OutAnimObject = lOut.gameObject;
		var lWon = vBanner("WonBanner", lUmpire);
		var lLost = vBanner("LostBanner", lUmpire);
		lGC.WonAnimObject = lWon.gameObject;
		lGC.LostAnimObject = lLost.gameObject;

		var lQualify = vMake("Qualify").AddComponent<QualifyScript>();
		lQualify.Qualify = vMake("QualifyYes", lQualify.gameObject);
		lQualify.DontQualify = vMake("QualifyNo", lQualify.gameObject);
		lQualify.QuaterFinal = vMake("QualifyQuarterFinal", lQualify.gameObject);
		lQualify.SemiFinal = vMake("QualifySemiFinal", lQualify.gameObject);
		lQualify.Final = vMake("QualifyFinal", lQualify.gameObject);
		lQualify.TournamentEnd = vMake("QualifyTournamentEnd", lQualify.gameObject);
		lQualify.ForObject = vMake("QualifyFor", lQualify.gameObject);
		lQualify.QualifyPanel = vMake("QualifyPanel", lQualify.gameObject);

		// This scene's ad handler keeps DisplayStartupAd at its default; the ad unit reaches it
		// through Chart, and the qualify object and both match-end banners share that ad unit.
		var lAds = vMake("Ads").AddComponent<ChartboostHandler>();
		var lAdUnit = vMake("AdUnit").AddComponent<AdDisplayLogic>();
		lAdUnit.Chart = lAds;
		lQualify.AdUnitObject = lAdUnit.gameObject;
		foreach (var lMatchEnd in new[] { lWon, lLost })
		{
			lMatchEnd.MatchEnd = true;
			lMatchEnd.QualifyObject = lQualify.gameObject;
			lMatchEnd.AdUnitObject = lAdUnit.gameObject;
		}

		var lScoreBoard = vMake("ScoreBoard");
		lScoreBoard.AddComponent<GuiHandler>();
		// Eight text children of ScoreBoard, each starting empty, which Show prints in quotes.
		foreach (string lName in new[] { "Target", "Score", "One", "Two", "Three", "Four", "Five", "Six" })
		{
			vMake(lName, lScoreBoard).AddComponent<Text>();
		}

		var lCrowd = vMake("Crowd");
		lCrowd.AddComponent<Animator>();
		lCrowd.AddComponent<SpriteRenderer>();
		lCrowd.AddComponent<AnimationScript>().KeytoActivate = KeyCode.Space;
		var lGround = vMake("Ground");
		lGround.AddComponent<SpriteRenderer>();
		// Ground and Canvas scale against MatchCamera and Field against AnimCamera, each flag
		// matching the camera it is given.
		var lGroundScale = lGround.AddComponent<SpriteScale>();
		lGroundScale.MainCamera = true;
		lGroundScale.UsedCam = lMatchCamera;
		var lField = vMake("Field");
		lField.AddComponent<SpriteRenderer>();
		var lFieldScale = lField.AddComponent<SpriteScale>();
		lFieldScale.AnimCamera = true;
		lFieldScale.UsedCam = lAnimCamera;
		var lCanvas = vMakeRect("Canvas");
		var lCanvasScale = lCanvas.AddComponent<SpritePositionScale>();
		lCanvasScale.MainCamera = true;
		lCanvasScale.UsedCam = lMatchCamera;

		// HitBall refers to both cameras, the controller, the four and six banners, the canvas and
		// both bars, so its wiring comes after all of them exist.
		lHitBall.MatchCameraObject = lMatchCamera.gameObject;
		lHitBall.AnimCameraObject = lAnimCamera.gameObject;
		lHitBall.GC = lGC;
		lHitBall.FourScoreAnimObject = lFour.gameObject;
		lHitBall.SixScoreAnimObject = lSix.gameObject;
		lHitBall.Canvas = lCanvas;
		lHitBall.TimingBar = lGC.TimingBarObject;
		lHitBall.PlacementBar = lGC.PlacementBarObject;
	}
}
