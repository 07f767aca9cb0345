/*
 * Runs the in-game pause, game-over, mission-complete and mission-failed screens with IMGUI,
 * driven by static flags that this and other scripts set. Awake clears those flags and restores
 * the time scale on every scene load, so a reload resets the run. Each OnGUI pass draws the pause
 * button, then every panel whose flag is raised. Panels freeze play through Time.timeScale and
 * mute through AudioListener.volume. Their buttons undo both before reloading the current scene or
 * loading scene 0, and showAdd and showAddwin limit how often the ads are called.
 */
using UnityEngine;

public class gameUI1 : MonoBehaviour
{
 
	public bool isDeathAds = true ;
    
	private int coinCount;
	private bool limitedCoin;
	/// <summary>
	/// Static so other scripts can raise or read it without a reference; Awake resets it on each
	/// load.
	/// </summary>
	public static bool IsPause;
	public static bool gameOver;
	public Texture texPause;
	public Texture texGameOver;
	public Texture missionover;
	public GUISkin guiSkin;
	public Texture pause;
	public GameObject bgsound;
	public static bool missioncomplete;
	public static bool lose;
	/// <summary>
	/// Raised while a panel is up; resume and several restart buttons clear it again.
	/// </summary>
	public static bool camerarotationfalse;
	/// <summary>
	/// Set by playercollision.deathanim when Enemies_Kill.mission_complete is false.
	/// </summary>
	public static bool enemies_Kill;
	public bool showAdd;
	public bool showAddwin;
	public static bool isnext;


	public  void  Awake (){
	
		
		// Initialize the time scale
		Time.timeScale = 1;
		 
		lose=false;
		// initializing the coin count with zero
		coinCount = 0;
		
		// initialization
		gameOver = false;
		limitedCoin = false;
		
		// Initialize with false
		IsPause = false;
		missioncomplete=false;
		enemies_Kill = false;
		isnext = false;
		camerarotationfalse = false;

		// Start true so the first loss shows its ad and the first win queues WinAddshow.
		showAdd = true;
		showAddwin = true;
	}
	  public  void  Start (){

		AdsManager.Instance.HideBannner();
		
	}

     public void  Update (){

	  
	 
		// Polled every frame, so a change to the stored "SoundOn" value applies at once; any value
		// other than "True" turns the background sound object off.
		if(PlayerPrefs.GetString("SoundOn")=="True")

			bgsound.SetActive(true);
		
		else
			bgsound.SetActive(false);


		
	}
	
	public void  OnGUI (){

	
		GUI.skin  =  guiSkin ; 
		if (Input.GetKeyDown(KeyCode.Escape)) {
			
			Application.Quit();
			
		}

		// Pause button functionality 
		if (GUI.Button(new Rect(Screen.width * 0.45f, Screen.height * 0.02f, Screen.width * 0.075f, Screen.height * 0.11f), pause, guiSkin.customStyles[0])) 
		{
			
				
			print ("yesz");
			
			// The ad shows before time freezes, and the pause panel below already draws on this
			// same pass because IsPause is set before it is checked.
			AdsManager.Instance.ShowUnityaddAndHeyzapp();	

			IsPause = true;
			Time.timeScale  =  0 ;
			AudioListener.volume =0;
		}
		
		
		if(gameOver )
		{
	       
			camerarotationfalse =true;


			GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.16f, Screen.width* 0.98f, Screen.height * 0.8f), texGameOver);	
			
			// Width also uses Screen.height, so the buttons stay square: at 1920×1080 each is 270
			// px, with its left edge at 441.6.
			if ( GUI.Button (new Rect (Screen.width*0.23f, Screen.height*0.55f,Screen.height*0.25f,Screen.height*0.25f), " " , guiSkin.customStyles[6] ))
			{
				

				IsPause  =  false ;
				

				AudioListener.volume =1f;
				
				// timeScale is not reset here; the reloaded scene's Awake sets it back to 1.
				Application.LoadLevel(Application.loadedLevel);
				
			}

			if(GUI.Button (new Rect (Screen.width*0.62f, Screen.height*0.55f,Screen.height*0.25f,Screen.height*0.25f), " " , guiSkin.customStyles[5]))
			{
				IsPause  = false ;
				
				Application.LoadLevel(0);
				AudioListener.volume =1f;
				
			}
			
		}
		
		
		// When game is pause
		if (IsPause ){ 
			



			camerarotationfalse =true;
			// Only the first pause frame flips the flag; later frames do not repeat it.
			if(showAdd)
			{	
				showAdd = false;

			}
			GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.16f, Screen.width* 0.98f, Screen.height * 0.8f), texPause);
			// Resume undoes the freeze and mute and sets showAdd again, so a later loss can show
			// its ad.
			if ((GUI.Button (new Rect (Screen.width*0.143f, Screen.height*0.57f,Screen.height*0.25f,Screen.height*0.25f), " " , guiSkin.customStyles[7])) )
			{		
				
					IsPause  = false;
				
				camerarotationfalse =false;
				Time.timeScale  = 1;
				AudioListener.volume =1f;
				showAdd = true;
				
			}	
			// checking button clicked
			if ( GUI.Button (new Rect (Screen.width*0.406f, Screen.height*0.57f,Screen.height*0.25f,Screen.height*0.25f), " " , guiSkin.customStyles[6] ))
			{
				IsPause  =  false ;
				
				camerarotationfalse =false;
				
				Time.timeScale  =  1 ;

				AudioListener.volume =1f;

				Application.LoadLevel(Application.loadedLevel);
				

			}
			
			// checking button clicked
			if(GUI.Button (new Rect (Screen.width*0.67f, Screen.height*0.57f,Screen.height*0.25f,Screen.height*0.25f), " " , guiSkin.customStyles[5]))
			{
				IsPause  = false ;
				Time.timeScale  =  1 ;
				
				Application.LoadLevel(0);
				AudioListener.volume =1f;
				
			}
		
		}
		// Checked after pause, so result panels draw on top; each redraws every pass while its
		// flag stays set.
		if(missioncomplete == true)
		{

			missioncompleteend();
		}

		

		if(lose == true)
		{
			

			missionfailed();
		}
		

	}

	void GameOver () {

		
		gameOver = true;

		
	}
    
	void WinAddshow () {
		
		AdsManager.Instance.ShowUnityaddAndAdmob();	
		
		showAddwin = false;
		
		Time.timeScale =0;
		
		
		
	}
	/// <summary>
	/// Runs on every OnGUI pass while missioncomplete holds, so the unlock writes repeat with the
	/// same value. For example, finishing level 2 stores Level3 = 3, and level 5 or higher unlocks
	/// nothing here.
	/// </summary>
	public void missioncompleteend () 
	{
		
		
		
		if(mainmenu.LevelSelected == 1)
			PlayerPrefs.SetInt("Level2",2);
		
		if(mainmenu.LevelSelected == 2)
			
			PlayerPrefs.SetInt("Level3",3);
		
		if(mainmenu.LevelSelected == 3)
			
			PlayerPrefs.SetInt("Level4",4);
		
		if(mainmenu.LevelSelected == 4)
			
			PlayerPrefs.SetInt("Level5",5);
		
		camerarotationfalse =true;

		// The flag is cleared in this same pass, so WinAddshow is queued once; after 0.35 s it
		// shows the ad and freezes time.
		if(showAddwin)
		{		
			
			print ("showAddwin");
			

			Invoke("WinAddshow", 0.35f);
			
			
			
			
			showAddwin = false;
			
			
			
		}
		GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.16f, Screen.width* 0.98f, Screen.height * 0.8f), missionover);	
		
		if ( GUI.Button (new Rect (Screen.width*0.23f, Screen.height*0.55f,Screen.height*0.25f,Screen.height*0.25f), " " , guiSkin.customStyles[16] ))
		{
			IsPause  =  false ;
			
			missioncomplete=false;
			
			camerarotationfalse =false;
			Time.timeScale  =  1 ;
			AudioListener.volume =1f;
			
			Application.LoadLevel(Application.loadedLevel);
			

		}
		
		
		// Next raises LevelSelected and reloads this scene; the new scene's Awake clears the flags
		// and restores time.
		if(GUI.Button (new Rect (Screen.width*0.43f, Screen.height*0.55f,Screen.height*0.25f,Screen.height*0.25f), " " , guiSkin.customStyles[20]))
		{
			print ("btnclick");
			showAddwin = false;
			
			mainmenu.LevelSelected +=1  ;
			
			
			
			IsPause  = false ;
			missioncomplete=false;
			
			Application.LoadLevel(Application.loadedLevel);
			

			
		}

		
		if(GUI.Button (new Rect (Screen.width*0.62f, Screen.height*0.55f,Screen.height*0.25f,Screen.height*0.25f), " " , guiSkin.customStyles[5]))
		{
			IsPause  = false ;
			missioncomplete=false;
			Time.timeScale  =  1 ;
			Application.LoadLevel(0);
			AudioListener.volume =1f;
			
		}
		
		
		
		
		
	}
	
/// <summary>
/// The ad and the freeze happen only on a pass where showAdd is still true. The panel and its
/// buttons redraw on every pass.
/// </summary>
public void missionfailed ()
{

	if(showAdd)
	{	
		AdsManager.Instance.ShowHeyzapp();

		showAdd = false;
		Time.timeScale  =  0 ;
		
	}
	camerarotationfalse =true;
	
	
	GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.16f, Screen.width* 0.98f, Screen.height * 0.8f), texGameOver);	
	
	if ( GUI.Button (new Rect (Screen.width*0.23f, Screen.height*0.55f,Screen.height*0.25f,Screen.height*0.25f), " " , guiSkin.customStyles[16] ))
	{
		lose=false;
		

		IsPause  =  false ;
		
		camerarotationfalse =false;
		AudioListener.volume =1f;
		Time.timeScale  =  1 ;
		
		Application.LoadLevel(Application.loadedLevel);

		
		
	}
	
	
	
	
	if(GUI.Button (new Rect (Screen.width*0.62f, Screen.height*0.55f,Screen.height*0.25f,Screen.height*0.25f), " " , guiSkin.customStyles[5]))
	{
		lose=false;

		IsPause  = false ;
	
		Application.LoadLevel(0);
		AudioListener.volume =1f;
		
	}
}
}
