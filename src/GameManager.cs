/*
 * Runs one level scene: Start finds and sizes the in-game HUD and the pause, level-complete and
 * level-fail panels, applies the vehicle saved under SelectedCycle, and starts a repeating timer
 * that drains ColdLevel from 100 by one per tick. Each frame, Update redraws the cold bar and the
 * sales counter. It also sends each left click to the buttons under the pointer, and ends the
 * level once SalesFinihed reaches TargetSale. Completion and failure both add TodaySale to
 * TotalMoney, change the music, show their panel with tweens and ask gameConfigs for an ad page.
 * Pausing is held in Time.timeScale, which only CallThePause sets to zero.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	
	
	/// <summary>
	/// Percentage from 0 to 100; Start sets it to 100, HeatEffect lowers it, and Update turns it
	/// into the bar width, the percent label and the FreezNow prompt.
	/// </summary>
	public int ColdLevel = 0;
	 public GameObject LCParent; 
	 public GameObject LFParent;  
	 public GameObject PParent ;
	 public GameObject inGameHUD;
	
	 public GUITexture TaskBG ;
	
	public GUITexture PauseHUD ;
    public GUITexture CoolBar;
    public GUITexture CoolBarFrame;
	public GUITexture DollerBG;
	public GUITexture TimerBG;
	public GUITexture FreezNow;
	public GUITexture CoolingDown;
	 
	public GUITexture LCBG;	
	public GUITexture LCNext;
	
	public GUITexture LCHome;  
	public GUITexture LCStore;   
	public GUITexture LCmGames;     
	public GUITexture LCAcheive;     
	public GUITexture LCShare; 	
	public GUITexture LCLdb;    
	public GUITexture LCFb;    
	public GUITexture LCWapp;     
	public GUITexture LCFMsg;  
	public GUITexture LCTwtr;   
	
	public GUITexture beach2;   
	
	

public GUITexture LFBG;
public GUITexture LFRetry;  
public GUITexture LFHome;  
public GUITexture LFStore;   
public GUITexture LFmGames;     
public GUITexture LFAcheive;    
public GUITexture LFShare; 	


public GUITexture PBG ;
public GUITexture PResume ;
public GUITexture PHome ;
public GUITexture PStore ;
public GUITexture PSettings ;
public GUITexture PRestart ;
public GUITexture PMgames ;
public GUITexture PSound ;



public GUIText ColdLevelText ;
public GUIText SalesText ;
public GUIText TaskText ;
public GUIText AlertText;

/// <summary>
/// Parsed from the scene name by AssignCurrentLevel; it picks singular or plural task text, the
/// level-1 help screen and whether a new level unlocks.
/// </summary>
public int CurrentLevel  ;

/// <summary>
/// The level ends once SalesFinihed is at least this value, so with both left at 0 the completion
/// check in Update succeeds on the first frame.
/// </summary>
public int TargetSale = 0;
public int SalesFinihed = 0;
	
/// <summary>
/// Reference resolution that GuiTextureSizer scales against; a size given in these units keeps the
/// same share of any screen.
/// </summary>
private float buildTexPageWidth = 1280f;
private float buildTexPageHeight = 800f;
/// <summary>
/// Full pixel width of CoolBar, captured right after it is sized; Update scales the bar from this
/// so ColdLevel 100 fills it.
/// </summary>
private float ColdBarMaxWidth;

/// <summary>
/// Seconds between HeatEffect ticks, indexed by SelectedCycle minus one, so five vehicles are
/// covered. For vehicle 1, at 0.4 s per point, the level drains from 100 to 0 in 40 s; for vehicle
/// 5 it takes 70 s.
/// </summary>
public float[] CoolingFactor = new float[5]{0.4f, 0.5f, 0.6f, 0.6f,0.7f} ;



// textes for   failed and completed pages
public GUIText LCMoney; public GUIText LCTotalSales;

public GUIText LFMoney; public GUIText LFTotalSales;


//VEH SELL
public Renderer JackDress;
public Renderer JackCap;
public Renderer CycleTex;
/// <summary>
/// These arrays, FrontParts and BodyParts are all indexed by SelectedCycle minus one, so each needs
/// an entry at the same position for every selectable vehicle.
/// </summary>
public Material[] JacKDressMat;
public Material[] JackCapMat;
public Material[] CycleTexMat;
public GameObject[] FrontParts;
public GameObject[] BodyParts;

/// <summary>
/// Each is set once and never cleared in this class; together they make the end-of-level code run
/// only once and block the pause button after the level ends.
/// </summary>
bool  LevelCompleted = false;
bool LevelFailed = false;

public AudioClip LCAudio;

public AudioSource BgSource  ;

public GUITexture HelpBG;
public GUITexture StartBtn;



	// Use this for initialization
	void Start () {

		
		beach2 = GameObject.Find ("beach2").guiTexture;
		// Runs first because the task text and help setup later in Start read CurrentLevel.
		AssignCurrentLevel();
		
		if(gameConfigs.mee != null){
			gameConfigs.mee.runActions(gameConfigs.INGAME_page);
			
		}
		
		
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a player with no saved choice gets
		// vehicle 1. Without this, the indexing below would use -1.
		if(PlayerPrefs.GetInt("SelectedCycle") == 0){
			PlayerPrefs.SetInt("SelectedCycle", 1);
			
		}
		
		JackDress.material = JacKDressMat[PlayerPrefs.GetInt("SelectedCycle") -1] ;
		JackCap.material = JackCapMat[PlayerPrefs.GetInt("SelectedCycle") -1] ;
		
		// Every variant is hidden before only the selected one is enabled, so the scene's starting
		// state does not matter.
		foreach(GameObject temp in BodyParts ){
			
			temp.SetActive(false);	
		}
		foreach(GameObject temp in FrontParts ){
			
			temp.SetActive(false);	
		}
		FrontParts[PlayerPrefs.GetInt("SelectedCycle") -1 ].SetActive(true);	
		BodyParts[PlayerPrefs.GetInt("SelectedCycle") -1 ].SetActive(true);						
		// Earnings for this run start at zero; completion and failure later read this key and add
		// it to TotalMoney.
		PlayerPrefs.SetInt ("TodaySale", 0);	
		
		BgSource = GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>();
		
		TimerBG = GameObject.Find("TimerBG").guiTexture;
		// GUITexture positions are viewport fractions, so 0.79 is 79 percent across the screen.
		TimerBG.transform.position = new Vector2(0.79f,0.896f) ;
		DollerBG = GameObject.Find("DollerBG").guiTexture;
		DollerBG.transform.position = new Vector2(0.67f,0.887f) ;
		
		GuiTextureSizer(TimerBG, 168, 56);
		GuiTextureSizer(DollerBG, 144, 76);
		GuiTextureSizer(beach2, 186, 80);
		
		inGameHUD = GameObject.Find("inGame");
		
		FreezNow =  GameObject.Find("FreezNow").guiTexture;
		CoolingDown =  GameObject.Find("CoolingDown").guiTexture;
	
		PParent = GameObject.Find("PParent");
		
		PBG =  GameObject.Find("PBG").guiTexture;	
		
		PHome =  GameObject.Find("PHome").guiTexture;	
		// Pause buttons start below the screen (y -0.40); the pause click tweens them up.
		PHome.transform.position = new Vector3(0.43f,-0.40f,-205.6f);
		
	   PResume =  GameObject.Find("PResume").guiTexture;
	   PResume.transform.position = new Vector3(0.74f,-0.76f,-205.6f);
		
		PStore =  GameObject.Find("PStore").guiTexture;
		
		PSettings =  GameObject.Find("PSettings").guiTexture;
		
		PRestart =  GameObject.Find("PRestart").guiTexture;
		PRestart.transform.position = new Vector3(0.43f,-0.40f,-205.6f);
		
		PMgames =  GameObject.Find("PMgames").guiTexture;	
		PMgames.transform.position = new Vector3(0.43f,-0.40f,-205.6f);
			
		PSound =  GameObject.Find("PSound").guiTexture;	
		PSound.transform.position = new Vector3(0.43f,-0.40f,-205.6f);
		
		GuiTextureSizer(PHome, 218, 84);
		GuiTextureSizer(PBG, 694, 580);
		GuiTextureSizer(PResume, 43.2f,43.2f);		
		GuiTextureSizer(PRestart, 218, 84);
		GuiTextureSizer(PMgames, 218, 84);	
		GuiTextureSizer(PSound, 218, 84);		
			
		 LCParent = GameObject.Find("LCParent");
		 LCNext =  GameObject.Find("LCNext").guiTexture;	
		 // Level-complete buttons start off-screen; LevelComplet tweens them into place.
		 LCNext.transform.position = new Vector3(0.35f,-0.51f,-202.6f);

		
		 LCFb =  GameObject.Find("LCFb").guiTexture;	
		 LCFb.transform.position = new Vector3(-0.20f,0.07f,-202.6f);
		
		 LCFMsg =  GameObject.Find("LCFMsg").guiTexture;
		 LCFMsg.transform.position = new Vector3(-0.20f,0.07f,-202.6f);
		
		 LCWapp =  GameObject.Find("LCWapp").guiTexture;
		 LCWapp.transform.position = new Vector3(1.20f,-0.07f,-202.6f);
		
		 LCTwtr =  GameObject.Find("LCTwtr").guiTexture;
		 LCTwtr.transform.position = new Vector3(1.20f,-0.07f,-202.6f);
		
		
		 LCBG =  GameObject.Find("LCBG").guiTexture;	
		 LCBG.transform.position = new Vector3(0,0,-300.6f);
		
		 LCHome =  GameObject.Find("LCHome").guiTexture;	
		 LCHome.transform.position = new Vector3(-0.2f,0.2f,-205.6f);
		
		 LCStore =  GameObject.Find("LCStore").guiTexture;
		 LCStore.transform.position = new Vector3(-0.2f,0.07f,-205.6f);
		
		 LCLdb =  GameObject.Find("LCLdb").guiTexture;
		 LCLdb.transform.position = new Vector3(0.92f,1.2f,-205.6f);
		
		 LCmGames =  GameObject.Find("LCmGames").guiTexture;
		 LCmGames.transform.position = new Vector3(1.2f,0.07f,-205.6f);
		
		 LCAcheive =  GameObject.Find("LCAcheive").guiTexture;
		 LCAcheive.transform.position = new Vector3(0.85f,1.2f,-205.6f);
		
		LCMoney =  GameObject.Find("LCMoney").guiText;
		LCTotalSales =  GameObject.Find("LCTotalSales").guiText;
			
		GuiTextureSizer(LCNext, 186, 80);
		GuiTextureSizer(LCBG, 1280, 800);	
			
		GuiTextureSizer(LCHome, 82, 87);	
		GuiTextureSizer(LCStore, 82, 87);	
		GuiTextureSizer(LCmGames, 82, 87);	
		GuiTextureSizer(LCAcheive, 82, 87);	
		GuiTextureSizer(LCLdb, 82, 87);	
		GuiTextureSizer(LCFb, 82, 87);	
		GuiTextureSizer(LCWapp, 82, 87);	
		GuiTextureSizer(LCFMsg, 82, 87);	
		GuiTextureSizer(LCTwtr, 82, 87);	
		
		
		LFParent = GameObject.Find("LFParent")	;	
		LFRetry = GameObject.Find("LFRetry").guiTexture;	
		LFRetry.transform.position = new Vector3(0.4f,-0.4f,-205.6f);
		
		LFBG =  GameObject.Find("LFBG").guiTexture;	
		LFBG.transform.position = new Vector3(0,0,-203.6f);
		
		
		LFHome =GameObject.Find("LFHome").guiTexture;	
		LFHome.transform.position = new Vector3(-0.4f,0.18f,-205.6f);
		LFStore =  GameObject.Find("LFStore").guiTexture;
		LFStore.transform.position = new Vector3(0.34f,-0.69f,-205.6f);
		LFmGames =  GameObject.Find("LFmGames").guiTexture;
		LFmGames.transform.position = new Vector3(1.4f,0.18f,-205.6f);
		LFAcheive =  GameObject.Find("LFAcheive").guiTexture;
		LFAcheive.transform.position = new Vector3(0.64f,-0.67f,-205.6f);
		LFShare =  GameObject.Find("LFShare").guiTexture;
		LFShare.transform.position = new Vector3(0.64f,-0.67f,-205.6f);
		
		LFMoney =  GameObject.Find("LFMoney").guiText;
		LFTotalSales =  GameObject.Find("LFTotalSales").guiText;
		
		GuiTextureSizer(LFRetry, 252, 108);
		GuiTextureSizer(LFBG, 1280, 800);
		
		GuiTextureSizer(LFHome, 82, 87);
		GuiTextureSizer(LFStore, 64, 64);
		GuiTextureSizer(LFmGames, 82, 87);	
		GuiTextureSizer(LFAcheive, 64, 64);
		GuiTextureSizer(LFShare, 64, 64);
			
		
		TaskBG =  GameObject.Find("TaskBG").guiTexture;	
		GuiTextureSizer(TaskBG, 544, 72);
		PauseHUD =  GameObject.Find("PauseHUD").guiTexture;	
		GuiTextureSizer(PauseHUD, 72, 76);
		PauseHUD.transform.position = new Vector2(0.93f, 0.87f);
		
        CoolBar = GameObject.Find("CoolBar").guiTexture;
        CoolBarFrame = GameObject.Find("CoolBarFrame").guiTexture;
		CoolBar.transform.position = new Vector3(0.06f,0.882f,1);
		CoolBarFrame.transform.position = new Vector3(0.01f,0.89f,2);
		// A scene can be reloaded while timeScale is 0 (the failure Retry path does not reset it),
		// so time is restarted here.
		Time.timeScale = 1;
		LevelCompleted = false;
		LevelFailed = false;
		ColdLevelText = GameObject.Find("CooldLevel").guiText;
		SalesText = GameObject.Find("SalesText").guiText;
		TaskText = GameObject.Find("TaskText").guiText;
		AlertText = GameObject.Find("AlertText").guiText;	
		
		SalesText.transform.position = new Vector3(0.714f, 0.954f, 2);
		ColdLevelText.transform.position = new Vector3(0.02f,0.88f,2);
		ColdLevel = 100;
		// Starts the cold drain one second after load. The repeat interval comes from
		// CoolingFactor for the selected vehicle.
		InvokeRepeating("HeatEffect",1.0f,CoolingFactor[PlayerPrefs.GetInt("SelectedCycle") -1]);
		if(CurrentLevel == 1 ){
		TaskText.text  = "Sell " + TargetSale + " Ice Cream";	
		}
		else{
			TaskText.text  = "Sell " + TargetSale + " Ice Creams";
		}
		// The task banner shows for five seconds before HideTask turns it and its background off.
		Invoke("HideTask", 5);
		GuiTextureSizer(CoolBar, 360, 68);
		 // Must read the inset after the sizer call above, or the bar would scale from the old
		 // width.
		 ColdBarMaxWidth = CoolBar.pixelInset.width;
		GuiTextureSizer(CoolBarFrame, 416, 68);
		GuiTextureSizer(FreezNow, 568, 52);
		GuiTextureSizer(CoolingDown, 412.8f, 89.6f);
		// This second sizing of LFRetry replaces the 252 x 108 inset set earlier in Start.
		GuiTextureSizer(LFRetry, 204.8f, 67.2f);
		// The panels are turned off only after every lookup above, because GameObject.Find returns
		// active objects only.
		PParent.SetActive(false); 
		LCParent.SetActive(false);
		LFParent.SetActive(false);
		
		
		// Font sizes follow screen width: on a 1280-wide screen, 0.04 gives 51 and 0.03 gives 38
		// (38.4 rounded).
		LCMoney.fontSize = Mathf.RoundToInt(Screen.width * 0.04f);
		LCTotalSales.fontSize = Mathf.RoundToInt(Screen.width * 0.04f);
		LFMoney.fontSize = Mathf.RoundToInt(Screen.width * 0.04f);
		LFTotalSales.fontSize = Mathf.RoundToInt(Screen.width * 0.04f);
		SalesText.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);
		ColdLevelText.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);
		TaskText.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);
		AlertText.fontSize = Mathf.RoundToInt(Screen.width * 0.025f);
		// Only level 1 has the help screen and Start button; HelpBG stays unassigned elsewhere,
		// and Update touches it only in level 1.
		if(CurrentLevel == 1){
		HelpBG = GameObject.Find("Help").guiTexture;	
		StartBtn = GameObject.Find("Start").guiTexture;	
		GuiTextureSizer(HelpBG, 1280, 800);	
		GuiTextureSizer(StartBtn, 192, 80);	
			
		}
	}
		
	
			
	
	// Update is called once per frame

	bool  increment = false;
	/// <summary>
	/// One alpha value and one direction flag are shared by all three pulsing elements in
	/// FixedUpdate.
	/// </summary>
	float alpha = 0;
	void Update () {
		
		Debug.Log (Time.timeScale);
		
		Rect tempCool = CoolBar.pixelInset;
		// Width is proportional to ColdLevel. For example, with a maximum of 405 px and ColdLevel
		// 37, it is 405 * 37 / 100 = 149.85 px.
		tempCool.width = ColdBarMaxWidth * ColdLevel / 100;
		CoolBar.pixelInset = tempCool;
		
		ColdLevelText.text = ColdLevel + "%";
		SalesText.text = SalesFinihed.ToString() + "/" + TargetSale.ToString();
		
		// The prompt appears below 50 unless CoolingDown is showing and hides above 50 or while
		// CoolingDown shows; at exactly 50 it keeps its current state.
		if(ColdLevel < 50 && !CoolingDown.enabled){
		FreezNow.enabled = true;
			
		}
			if(ColdLevel > 50 || CoolingDown.enabled){
			FreezNow.enabled = false;
		}
		
		// Every button test below runs on the same click, and each compares the mouse position in
		// screen pixels with the texture's screen rectangle.
		if(Input.GetMouseButtonDown(0)){
			
		if(CurrentLevel == 1){
			HelpBG.enabled = false;
			
		}	
			
		// Pausing needs a visible pause button, running time and an unfinished level. The buttons
		// tween in over staggered times up to 0.9 s. Time is frozen only after that, because the
		// tweens run on scaled time and would stop at timeScale 0.
		if (PauseHUD.GetScreenRect().Contains(Input.mousePosition) && PauseHUD.gameObject.activeInHierarchy &&Time.timeScale > 0 && !LevelCompleted && !LevelFailed) {
				inGameHUD.SetActive(false);
				PParent.SetActive(true);
			iTween.MoveTo(PBG.gameObject,  iTween.Hash("x", 0.24f, "y", 0.13f, "time", 0.01, "easetype", iTween.EaseType.spring));
			iTween.MoveTo(PResume.gameObject,  iTween.Hash("x", 0.74f, "y", 0.76f, "time", 0.01, "easetype", iTween.EaseType.spring));
			iTween.MoveTo(PHome.gameObject,  iTween.Hash("x", 0.43f, "y", 0.61f, "time", 0.3, "easetype", iTween.EaseType.spring));
			iTween.MoveTo(PRestart.gameObject,  iTween.Hash("x", 0.43f, "y", 0.47f, "time", 0.5, "easetype", iTween.EaseType.spring));
			iTween.MoveTo(PSound.gameObject,  iTween.Hash("x", 0.43f, "y", 0.33f, "time", 0.7, "easetype", iTween.EaseType.spring));
			iTween.MoveTo(PMgames.gameObject,  iTween.Hash("x", 0.43f, "y", 0.19f, "time", 0.9, "easetype", iTween.EaseType.spring));
				Invoke("CallThePause", 0.9f);
				
			}
		
		
		 if (PRestart.GetScreenRect().Contains(Input.mousePosition)) {
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevelName);
			
			}
		
			  // Cancels a pending CallThePause so a resume within 0.9 s of pausing is not undone,
			  // then moves the pause buttons back off-screen.
			  if (PResume.GetScreenRect().Contains(Input.mousePosition) && PParent.activeInHierarchy) {
				CancelInvoke("CallThePause");
				Time.timeScale = 1;
				 inGameHUD.SetActive(true);
					iTween.MoveTo(PHome.gameObject,  iTween.Hash("x", 0.43f, "y", -0.4f, "time", 0.1, "easetype", iTween.EaseType.spring));
					iTween.MoveTo(PRestart.gameObject,  iTween.Hash("x", 0.43f, "y", -0.4f, "time", 0.1, "easetype", iTween.EaseType.spring));
					iTween.MoveTo(PSound.gameObject,  iTween.Hash("x", 0.43f, "y", -0.4f, "time", 0.1, "easetype", iTween.EaseType.spring));
					iTween.MoveTo(PMgames.gameObject,  iTween.Hash("x", 0.43f, "y", -0.4f, "time", 0.1, "easetype", iTween.EaseType.spring));
					iTween.MoveTo(PBG.gameObject,  iTween.Hash("x", 0.24f, "y", -1.4f, "time", 0.01, "easetype", iTween.EaseType.spring));
					iTween.MoveTo(PResume.gameObject,  iTween.Hash("x", 0.74f, "y", -1.4f, "time", 0.01, "easetype", iTween.EaseType.spring));
			}
			
				if (PHome.GetScreenRect().Contains(Input.mousePosition) && PParent.activeInHierarchy) {
				Time.timeScale = 1;
				Application.LoadLevel("Menu");
				
			}
			
			if (LFHome.GetScreenRect().Contains(Input.mousePosition) && LFParent.activeInHierarchy) {
				Time.timeScale = 1;
				Application.LoadLevel("Menu");
				
			}
			
				if (LCHome.GetScreenRect().Contains(Input.mousePosition) && LCParent.activeInHierarchy) {
				Time.timeScale = 1;
				Application.LoadLevel("Menu");
				
			}
			
				if (PSettings.GetScreenRect().Contains(Input.mousePosition) && PParent.activeInHierarchy) {
				Time.timeScale = 1;
				Application.LoadLevel("Settings");
				
			}
			
				if (LCStore.GetScreenRect().Contains(Input.mousePosition) && LCParent.activeInHierarchy) {
				Time.timeScale = 1;
				Application.LoadLevel("Store");
				
			}
			
		
					// Opens an app store page, only while the level-complete panel is up.
					if (beach2.GetScreenRect().Contains(Input.mousePosition) && LCParent.activeInHierarchy) {
				
				 Application.OpenURL("market://details?id=com.daldalor.beachicecreamdelivery2");
				
			}
			
			
			
			if (PMgames.GetScreenRect().Contains(Input.mousePosition) ) {
				print("mg");
				
				Application.OpenURL("market://search?q=pub:daldaLor Entertainment");	
			}
			
				if (LFRetry.GetScreenRect().Contains(Input.mousePosition) && LFParent.activeInHierarchy) {
				 Debug.Log("Retry");
				Application.LoadLevel(Application.loadedLevelName);
				
			}
			
				if (LFmGames.GetScreenRect().Contains(Input.mousePosition) && LFParent.activeInHierarchy) {
				print("MG");
				Application.OpenURL("market://search?q=pub:daldaLor Entertainment");	
				
			}
			
				if (LFShare.GetScreenRect().Contains(Input.mousePosition) && LFParent.activeInHierarchy) {
				GameConfigs2015.shareNew();
			
			}
			
				if (LFAcheive.GetScreenRect().Contains(Input.mousePosition) && LFParent.activeInHierarchy) {
				print("ach");
				
					// A click while signed out only starts sign-in; the achievements list opens on
					// a later click after sign-in succeeds.
					if (!PlayGameServices.isSignedIn()) {
						PlayGameServices.authenticate();
					} else {
						PlayGameServices.showAchievements();
					}
				
			}
			
			
				if (LCNext.GetScreenRect().Contains(Input.mousePosition) && LCParent.activeInHierarchy) {
					Time.timeScale = 1;
				Application.LoadLevel("VehicleSel");
			}
			
			if (LCHome.GetScreenRect().Contains(Input.mousePosition) && LCParent.activeInHierarchy) {
				Time.timeScale = 1;
				Application.LoadLevel("Menu");
				
			}
			
			if (LCmGames.GetScreenRect().Contains(Input.mousePosition) && LCParent.activeInHierarchy) {
				print("MG");
				Application.OpenURL("market://search?q=pub:daldaLor Entertainment");	
				
			}
			
			if (LCFb.GetScreenRect().Contains(Input.mousePosition) && LCParent.activeInHierarchy) {
				GameConfigs2015.shareNew();
			}
				if (LCFMsg.GetScreenRect().Contains(Input.mousePosition) && LCParent.activeInHierarchy) {
				gameConfigs.mee.shareFBMessenger("I am Playing this game http://game-share.example/bicd/fm/");
			}
			
				if (LCWapp.GetScreenRect().Contains(Input.mousePosition) && LCParent.activeInHierarchy) {
				gameConfigs.mee.shareWhatsapp("I am Playing this game http://game-share.example/bicd/wa/") ;
			}
			
				if (LCTwtr.GetScreenRect().Contains(Input.mousePosition) && LCParent.activeInHierarchy) {
				gameConfigs.mee.shareTwitter("I am Playing this game http://game-share.example/bicd/tw/");
			
				
			}
				 
				if (LCLdb.GetScreenRect().Contains(Input.mousePosition) && LCParent.activeInHierarchy) {
				print("leader");
					if (!PlayGameServices.isSignedIn()) {
						PlayGameServices.authenticate();
					} else {
						PlayGameServices.showLeaderboard(GSConfig.LB_1);
					}
				
				
			}
			if (LCAcheive.GetScreenRect().Contains(Input.mousePosition) && LCParent.activeInHierarchy) {
				print("ach");
				
					if (!PlayGameServices.isSignedIn()) {
						PlayGameServices.authenticate();
					} else {
						PlayGameServices.showAchievements();
					}
				
			}
		  }
		
		// LevelCompleted makes this block run once. It fills in the results text, adds TodaySale
		// to the saved TotalMoney and stops the player's controls and motion. The panel itself
		// appears two seconds later through LevelComplet.
		if(SalesFinihed >=TargetSale && !LevelCompleted){
            //Level Complet
            LCTotalSales.text = "Total Sale  : "+ SalesFinihed;
			LCMoney.text = "Money Earned  : " + PlayerPrefs.GetInt ("TodaySale");
			PlayerPrefs.SetInt("TotalMoney" , PlayerPrefs.GetInt("TotalMoney") + PlayerPrefs.GetInt ("TodaySale"));
			LevelCompleted = true;
			// SendMessage reaches components on this same GameObject, so the control-hiding
			// handler has to live there.
			gameObject.SendMessage("HideControlls");
			// Stops this object's Rigidbody at once so it does not keep moving during the
			// two-second delay.
			rigidbody.velocity = new Vector3(0,0,0);
			Invoke("LevelComplet", 2);
		
		// A new level is unlocked only when the level just finished is at or above the current
		// unlock count, and there is a next level (fifteen in all). Replaying an earlier level
		// adds nothing. For example, finishing level 3 with 3 unlocked raises the count to 4.
		if(CurrentLevel >= PlayerPrefs.GetInt("TotalUnlockedlevels") && PlayerPrefs.GetInt("TotalUnlockedlevels") < 15){
			PlayerPrefs.SetInt("TotalUnlockedlevels", PlayerPrefs.GetInt("TotalUnlockedlevels") + 1);
		}

		}
		
		
		 
		
		
	}
	
	/// <summary>
	/// Pulses the alpha of whichever alert textures are shown. FixedUpdate does not run at
	/// timeScale 0, so the pulse stops while paused.
	/// </summary>
	void FixedUpdate (){
	
			if(AlertText.enabled){
			Color alertColor = AlertText.color;
			alertColor.a = alpha;
			AlertText.color = alertColor;
			if(!increment){
				// Alpha changes by 0.5 per second, so moving between 0.3 and 1 takes 1.4 s.
				alpha -= 0.5f * Time.deltaTime;
			}
			else{
				alpha += 0.5f * Time.deltaTime;	
			}
			
			// AlertText bounces between 0.5 and 0.8; the two blocks below use 0.3 and 1.
			if(alpha > 0.8f){
				increment = false;	
			}
			
			if(alpha < 0.5f){
				increment = true;	
			}
		}
		
		
		 if(FreezNow.enabled){
			
			Color freezColor = FreezNow.color;
			freezColor.a = alpha;
			FreezNow.color = freezColor;
			if(!increment){
				alpha -= 0.5f * Time.deltaTime;
			}
			else{
				alpha += 0.5f * Time.deltaTime;	
			}
			
			if(alpha > 1){
				increment = false;	
			}
			
			if(alpha < 0.3f){
				increment = true;	
			}
		}
		
			 if(CoolingDown.enabled){
			
			Color coolingColor = CoolingDown.color;
			coolingColor.a = alpha;
			CoolingDown.color = coolingColor;
			if(!increment){
				alpha -= 0.5f * Time.deltaTime;
			}
			else{
				alpha += 0.5f * Time.deltaTime;	
			}
			
			if(alpha > 1){
				increment = false;	
			}
			
			if(alpha < 0.3f){
				increment = true;	
			}
		}
		
	}
	
/// <summary>
/// Runs through Invoke from the pause click; zero timeScale stops physics, FixedUpdate and
/// scaled-time tweens.
/// </summary>
void CallThePause(){
	
	Time.timeScale = 0;
}
	
	/// <summary>
	/// Lowers the level by one per tick and stops at 0. The repeating invoke keeps firing but
	/// changes nothing once empty.
	/// </summary>
	void HeatEffect(){
		if(ColdLevel > 0){
			ColdLevel--;	
		}
		
	}

	
	void HideTask(){
		TaskText.enabled = false;
		TaskBG.enabled = false;
	}
	
	/// <summary>
	/// Sets the inset from the bottom-left corner at the object's position, sized as a share of the
	/// reference page. For example, 186 x 80 on a 1920 x 1200 screen gives 279 x 120 px.
	/// </summary>
	void GuiTextureSizer (GUITexture texture,  float textureWidth,  float textureHeight)
	{
	    texture.pixelInset = new Rect(0,0,Screen.width * (textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
	
	
	
	
	/// <summary>
	/// Runs two seconds after the completion check. It hides controls again, shows the panel, moves
	/// the pause button above the screen (y 1.22), plays the completion sound and loops a loaded
	/// music clip. It tweens the buttons in and submits TodaySale as the leaderboard score.
	/// </summary>
	void LevelComplet(){
		
		gameObject.SendMessage("HideControlls");
		LCParent.SetActive(true); 
		
		
		PauseHUD.transform.position = new Vector2(0.93f, 1.22f);
		
		AudioSource.PlayClipAtPoint(LCAudio, GameObject.FindWithTag("MainCamera").transform.position);
			BgSource.clip = Resources.Load("LEVEL UP1_LOOP") as AudioClip ;
			BgSource.Play();
		// The ad page request comes 0.85 s later, after the panel has begun moving in.
		Invoke("ShowLCAd", 0.85f);
		
		iTween.MoveTo(LCNext.gameObject,  iTween.Hash("x", 0.35f, "y", 0.32f, "time", 0.8, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(LCHome.gameObject,  iTween.Hash("x", 0.03f, "y", 0.84f, "time", 1.0, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(LCStore.gameObject,  iTween.Hash("x", 0.1f, "y", 0.07f, "time", 0.8, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(LCmGames.gameObject,  iTween.Hash("x", 0.83f, "y", 0.07f, "time", 1.0, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(LCFb.gameObject,  iTween.Hash("x", 0.246f, "y", 0.07f, "time", 0.8, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(LCFMsg.gameObject,  iTween.Hash("x", 0.392f, "y", 0.07f, "time", 0.8, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(LCWapp.gameObject,  iTween.Hash("x", 0.684f, "y", 0.07f, "time", 0.8, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(LCTwtr.gameObject,  iTween.Hash("x", 0.538f, "y", 0.07f, "time", 0.8, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(LCAcheive.gameObject,  iTween.Hash("x", 0.85f, "y", 0.84f, "time", 1.0, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(LCLdb.gameObject,  iTween.Hash("x", 0.92f, "y", 0.84f, "time", 1.0, "easetype", iTween.EaseType.spring));
		PlayGameServices.submitScore(GSConfig.LB_1, PlayerPrefs.GetInt ("TodaySale"));
		GSConfig.checkAchievments();
		inGameHUD.SetActive(false);
        // Sets time running so the panel tweens play out.
        Time.timeScale = 1;
    }
	
	void ShowLCAd(){
		// The ad helper may not exist in this scene, so it is skipped when gameConfigs.mee is
		// null.
		if(gameConfigs.mee != null){
		gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
		}
	}
	
	void ShowLFAd(){
		if(gameConfigs.mee != null){
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
		}
	}
	
	/// <summary>
	/// Acts only if neither end state is set, so a fail after completion or a repeated fail does
	/// nothing. Like completion, it adds TodaySale to TotalMoney, but it shows its panel at once
	/// with no delay. The fail music is set not to loop.
	/// </summary>
	void LevelFail(){
		if(!LevelCompleted && !LevelFailed ){
			AudioSource.PlayClipAtPoint(LCAudio, GameObject.FindWithTag("MainCamera").transform.position);
		 gameObject.SendMessage("HideControlls");
		 inGameHUD.SetActive(false);
		LFTotalSales.text = "Total Sale  : "+ SalesFinihed;
		LFMoney.text = "Money Earned  : " + PlayerPrefs.GetInt ("TodaySale");
		PlayerPrefs.SetInt("TotalMoney" , PlayerPrefs.GetInt("TotalMoney") + PlayerPrefs.GetInt ("TodaySale"));
			BgSource.clip = Resources.Load("FAIL _NOLOOP") as AudioClip ;
			BgSource.Play();
			BgSource.loop = false;
			LevelFailed = true;
			 LFParent.SetActive(true);
			Invoke("ShowLFAd", 0.85f);
		iTween.MoveTo(LFRetry.gameObject,  iTween.Hash("x", 0.42f, "y", 0.34f,"z", 1, "time", 0.8, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(LFHome.gameObject,  iTween.Hash("x", 0.28f, "y", 0.10f,"z", 1, "time", 0.8, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(LFmGames.gameObject,  iTween.Hash("x", 0.65f, "y", 0.10f,"z", 1, "time", 0.8, "easetype", iTween.EaseType.spring));
		}
	}
	
	/// <summary>
	/// Drops the first five characters of the scene name and parses the rest, so a name such as
	/// Level12 gives 12. int.Parse throws if the rest is not a number, and Substring throws on
	/// names shorter than five characters. The result is also saved under the Level key.
	/// </summary>
	void AssignCurrentLevel(){
		string currentSceneName = Application.loadedLevelName;
		string leveltemp = currentSceneName.Substring(5);
		CurrentLevel = int.Parse(leveltemp);
				PlayerPrefs.SetInt ("Level", CurrentLevel);
			Debug.Log("Cur Level Is _" + CurrentLevel);
		}
}
