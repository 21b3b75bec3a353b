/*
 * Builds an in-app store screen from GUI textures found by name in the scene. Start sizes each
 * texture from the screen width, fades the backgrounds in and slides the buttons to fixed viewport
 * positions on a stagger. It then hides any buy button whose purchase is already recorded in
 * PlayerPrefs. On each frame the left mouse button is held, Update passes the pointer to
 * MovementControl, which loads the menu scene, opens more games or sends one payment request for
 * one of two products.
 */
using UnityEngine;
using System.Collections.Generic;

public class Store : MonoBehaviour {
	private GUITexture backBtn;
	private GUITexture homeBtn;
	private GUITexture lUnlockBtn;
	public GUITexture lUnlockBuyBtn;
	private GUITexture moregameBtn;
	private GUITexture NAdsBtn;
	public  GUITexture NAdsBuyBtn;
	private GUITexture soundBtn;
	private GUITexture storeBg;
	private GUITexture title;
	private GUITexture boardBg;
	/// <summary>
	/// Positions are viewport fractions. Only x and y are passed to iTween, so each object keeps
	/// the z it already has.
	/// </summary>
	private Vector3 _menuPos  = new Vector3 (0f, 0f, 1f);
	private Vector3 _titlePos = new Vector3 (0.37f, 0.8f, 1f);
	private Vector3 _noAdsPos = new Vector3 (0.27f, 0.22f, 6f);
	private Vector3 _uLockPos = new Vector3 (0.495f, 0.22f, 6f);
	private Vector3 _noAdsBuyPos  = new Vector3 (0.3f, 0.16f, 7f);
	private Vector3 _uLockBuyPos  = new Vector3 (0.522f, 0.16f, 7f);
	private Vector3 _homePos  = new Vector3 (0.75f, 0.78f, 4f);
	private Vector3 _soundPos = new Vector3 (0.65f, 0.78f, 4f);
	private Vector3 _morePos  = new Vector3 (0.86f, 0.78f, 4f);
	private Vector3 _backPos  = new Vector3 (0f, 0.82f, 4f);
		
	/// <summary>
	/// Set in Start to the most recently started instance, through which the public buy buttons can
	/// be reached.
	/// </summary>
	public static   Store mee;
	private void Start () {
		mee = this;

		string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(base64EncodedPublicKey);

		// Cleared here before any input can arrive, so each time the store starts it can send one
		// new payment request.
		buyClicked = false;
		storeBg			   = GameObject.Find("StoreBg").guiTexture;
		// Every size derives from Screen.width, heights included, so proportions stay the same
		// whatever the screen height. With a 1280 px width the buy buttons come to 1280/6 = 213 by
		// 1280/14 = 91 px, because integer division drops the remainder, while divisions by 3.5f
		// or 4.5f keep fractions.
		storeBg.pixelInset = new Rect (0,0,Screen.width,Screen.height);

		title 			   = GameObject.Find("Title").guiTexture;
		title.pixelInset   = new Rect (0,0,Screen.width/3.5f,Screen.width/9);

		
		backBtn			   = GameObject.Find("BackBtn").guiTexture;
		backBtn.pixelInset = new Rect (0,0,Screen.width/6,Screen.width/11);
		
		homeBtn 		    = GameObject.Find("HomeBtn").guiTexture;
		homeBtn.pixelInset  = new Rect (0, 0, Screen.width/9.5f, Screen.width/10);
		
		lUnlockBtn 		    = GameObject.Find("LUnlockBtn").guiTexture;
		lUnlockBtn.pixelInset  = new Rect (0, 0, Screen.width/4.5f, Screen.width/3.2f);
		
		lUnlockBuyBtn 		= GameObject.Find("LUnlockBuyBtn").guiTexture;
		lUnlockBuyBtn.pixelInset = new Rect (0, 0, Screen.width/6, Screen.width/14);
		
		moregameBtn 		= GameObject.Find("MoreGameBtn").guiTexture;
		moregameBtn.pixelInset 	= new Rect (0, 0, Screen.width/10, Screen.width/10);

		NAdsBtn 			= GameObject.Find("NoAdsBtn").guiTexture;
		NAdsBtn.pixelInset  = new Rect (0, 0, Screen.width/4.5f, Screen.width/3.2f);
		
		NAdsBuyBtn 			= GameObject.Find("NoAdsBuyBtn").guiTexture;
		NAdsBuyBtn.pixelInset  = new Rect (0, 0, Screen.width/6, Screen.width/14);
			
		soundBtn 			= GameObject.Find("SoundBtn").guiTexture;
		soundBtn.pixelInset 	= new Rect (0, 0, Screen.width/10, Screen.width/10);
		
		boardBg 			= GameObject.Find("BoardBg").guiTexture;
		boardBg.pixelInset  = new Rect (0,0,Screen.width/2,Screen.width/3);

		iTween.FadeTo(storeBg.gameObject,iTween.Hash("alpha", 1, "time", 0.8f, "delay", 0.1, "easetype", "easeOutQuint" ));
		// Scaling the transform to zero leaves pixelInset alone to set the drawn size of the
		// texture.
		iTween.ScaleTo(storeBg.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.8f, "delay", 0.1, "easetype", "easeOutQuint" ));	

		iTween.FadeTo(boardBg.gameObject,iTween.Hash("alpha", 1, "time", 0.8f, "delay", 0.1, "easetype", "easeOutQuint" ));
		iTween.ScaleTo(boardBg.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.8f, "delay", 0.1, "easetype", "easeOutQuint" ));	

		// Store buttons start moving at 0.8 s, as the 0.9 s background animation nears its end.
		// The title and top-bar buttons follow their own stagger from 0.5 s to 1.2 s.
		iTween.MoveTo(NAdsBtn.gameObject,  iTween.Hash("x",_noAdsPos.x,"y",_noAdsPos.y,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
		iTween.MoveTo(lUnlockBtn.gameObject,  iTween.Hash("x",_uLockPos.x,"y",_uLockPos.y,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));

		iTween.MoveTo(NAdsBuyBtn.gameObject,  iTween.Hash("x",_noAdsBuyPos.x,"y",_noAdsBuyPos.y,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
		iTween.MoveTo(lUnlockBuyBtn.gameObject,  iTween.Hash("x",_uLockBuyPos.x,"y",_uLockBuyPos.y,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));

		iTween.MoveTo(title.gameObject,iTween.Hash("x",_titlePos.x,"y",_titlePos.y,"time",0.4,"delay",0.5,"easetype","easeOutQuint"));
		iTween.MoveTo(homeBtn.gameObject,iTween.Hash("x",_homePos.x,"y",_homePos.y,"time",0.4,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(moregameBtn.gameObject,iTween.Hash("x",_morePos.x,"y",_morePos.y,"time",0.4,"delay",1.1,"easetype","easeOutQuint"));

		iTween.MoveTo(soundBtn.gameObject,iTween.Hash("x",_soundPos.x,"y",_soundPos.y,"time",0.4,"delay",0.9,"easetype","easeOutQuint"));
		iTween.MoveTo(backBtn.gameObject,iTween.Hash("x",_backPos.x,"y",_backPos.y,"time",0.4,"delay",1.2,"easetype","easeOutQuint"));

		// Runs last, once every field it reads has been found.
		checkLocks ();
	}

	private void Update () {
		// GetMouseButton is true on every frame the button is held, so a held press reaches
		// MovementControl repeatedly. No hit-testing happens while the more-games web view is
		// showing.
		if(Input.GetMouseButton(0)){
			if(!WebViewTest.ismoreGamesShowing){
				MovementControl(Input.mousePosition);
			}
		}	
	}
	/// <summary>
	/// Shared by both buy buttons and cleared only in Start, so after one payment request neither
	/// button sends another until the scene starts again.
	/// </summary>
	bool buyClicked;
	bool mgamesclicked;
	private void MovementControl (Vector2 position)
	{
		// Each check is an independent if, so one position can trigger several actions where
		// rectangles overlap.
		if(backBtn.GetScreenRect().Contains(position) || homeBtn.GetScreenRect().Contains(position)) {

			Application.LoadLevel("MenuPage");

		}
		
		if(moregameBtn.GetScreenRect().Contains(position)){	
			gameConfigs.moreGames();
		}
		
		// The request is a JSON object holding the app name and product id, serialized with
		// MiniJSON and handed to SDKUnityCore.pay. Nothing here waits for the result.
		if(NAdsBuyBtn.GetScreenRect().Contains(position)){
			if(!buyClicked){  
				var info = new Dictionary<string, string>();
				info.Add(SDKUnityProtocolKeys.APP_NAME, "Zombie Assassin 3D");
				info.Add(SDKUnityProtocolKeys.PRODUCT_ID, "YOUR_NO_ADS_PRODUCT_ID");
				
				string jsonstr = MiniJSON.Json.Serialize(info);
				
				SDKUnityCore.pay(jsonstr);
				buyClicked=true;
			}
		}
		if(lUnlockBuyBtn.GetScreenRect().Contains(position)){
			if(!buyClicked){  
				var info = new Dictionary<string, string>();
				info.Add(SDKUnityProtocolKeys.APP_NAME, "Zombie Assassin 3D");
				info.Add(SDKUnityProtocolKeys.PRODUCT_ID, "YOUR_UNLOCK_LEVELS_PRODUCT_ID");
				
				string jsonstr = MiniJSON.Json.Serialize(info);
				
				SDKUnityCore.pay(jsonstr);
				buyClicked=true;
			}
		}
	}
	
	
	 private void checkLocks () {
		// GetString returns an empty string for a missing key, so the no-ads offer stays visible
		// until the flag is stored as exactly "true".
		if(PlayerPrefs.GetString(GameEnums.NoAdsDone) == "true"){
			NAdsBuyBtn.gameObject.SetActive(false);
		}

		// A missing count reads as 0. Once 8 or more unlocked levels are recorded, the unlock
		// offer is hidden.
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 8) {
			lUnlockBuyBtn.gameObject.SetActive(false);
		}
	}

	void queryInventoryFailedEvent(string error){
		
	}
}
