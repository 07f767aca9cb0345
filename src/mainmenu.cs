/*
 * Runs the game's main menu with Unity's immediate-mode GUI. Music and sound settings are kept in
 * PlayerPrefs as "True"/"False" strings, and level-lock overlays are set from stored level keys.
 * Awake uses the static flag gameUI1.isnext to choose whether the menu or the level-select panel
 * is visible. Each level button records its number in the static LevelSelected, shows an
 * interstitial and loads the next scene in build order. Update applies the music setting to
 * MenuAudio and handles Escape, while OnGUI draws the menu, help screen or quit dialog according
 * to help and isQuit.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
[Serializable]
public class mainmenu : MonoBehaviour {
	public Texture bgImage;
	public Texture helpTexture,doneTexture,aboutFrameTexture,aboutTexture,closeAbout,tryTexture,title,texQuit;
	public Texture[] musicTexture,soundTexture;
	private bool aboutStatus;
	private bool helpStatus;
	private bool isQuit;
	private float aboutY;
	public GUISkin mySkin;
	public Texture music1,music2,sound1,sound2;
	bool help;
	public AndroidJavaClass pluginClass;
	public AndroidJavaObject jObject;

	public GameObject MenuAudio;
	public GameObject levelPanel;
	public GameObject loadingPanel;
	/// <summary>
	/// Being static, the value outlives the scene change that the level buttons trigger.
	/// </summary>
	public static int LevelSelected;
	public GameObject levelTwoLocked;
	public GameObject levelThreeLocked;
	public GameObject levelFourLocked;
	public GameObject levelFiveLocked;

	/// <summary>
	/// When isnext is set, the level panel opens directly and this menu object is deactivated,
	/// which also stops its Update and OnGUI. The loading panel starts hidden either way.
	/// </summary>
	public void Awake(){
		if(gameUI1.isnext){

		levelPanel.SetActive(true);
		loadingPanel.SetActive(false);
		gameObject.SetActive(false);
		}
		else{
		gameObject.SetActive(true);
		loadingPanel.SetActive(false);
		levelPanel.SetActive(false);
		}
		
	}
public void ButtonOne()
	{
		loadingPanel.SetActive(true);
		AdsManager.Instance.ShowInterstitial();
		LevelSelected = 1;
		// Loads the scene whose build index follows the current one; LevelSelected, for example 3
		// from ButtonThree, is the only thing that tells the levels apart.
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	public void ButtonTwo()
	{
		loadingPanel.SetActive(true);
		AdsManager.Instance.ShowInterstitial();
		LevelSelected = 2;
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	public void ButtonThree()
	{
		loadingPanel.SetActive(true);
		AdsManager.Instance.ShowInterstitial();
		LevelSelected = 3;
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	public void ButtonFour()
	{
		loadingPanel.SetActive(true);
		AdsManager.Instance.ShowInterstitial();
		LevelSelected = 4;
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	public void ButtonFive()
	{
		loadingPanel.SetActive(true);
		AdsManager.Instance.ShowInterstitial();
		LevelSelected = 5;
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	public void BackButton()
	{
		// Clearing the flag means a later Awake shows the main menu instead of the level panel.
		gameUI1.isnext = false;
		levelPanel.SetActive(false);
		gameObject.SetActive(true);
	}
	// Use this for initialization
	void Start () {
		// A level counts as unlocked only when its key holds its own number, e.g. "Level3" equal
		// to 3. A missing key reads as 0, so the lock overlay stays visible.
		if(PlayerPrefs.GetInt("Level2")==2)
			levelTwoLocked.SetActive(false);
		else
			levelTwoLocked.SetActive(true);

		if(PlayerPrefs.GetInt("Level3")==3)
			levelThreeLocked.SetActive(false);
		else
			levelThreeLocked.SetActive(true);

		if(PlayerPrefs.GetInt("Level4")==4)
			levelFourLocked.SetActive(false);
		else
			levelFourLocked.SetActive(true);

		if(PlayerPrefs.GetInt("Level5")==5)
			levelFiveLocked.SetActive(false);
		else
			levelFiveLocked.SetActive(true);

 		// Any stored value other than "False", including a missing key, is rewritten as "True", so
 		// music and sound default to on.
 		if(PlayerPrefs.GetString("MusicOn")=="False")
		 {
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		 }
		 else
		 {
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		 }
          if(PlayerPrefs.GetString("SoundOn")=="False")
		 {
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		 }
		 else
		 {
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		 }

		// Restores normal time flow in case it was altered before this scene loaded.
		Time.timeScale = 1;
		helpStatus = false;
		aboutStatus = false;
		isQuit = false;
		aboutY = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so a toggle made in OnGUI reaches MenuAudio on the next Update.
		if(PlayerPrefs.GetString("MusicOn")=="True"){	
			MenuAudio.gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetString("MusicOn")=="False")
           {	
			MenuAudio.gameObject.SetActive(false);
		}
	
		// Escape closes help first. Only when help is closed does it flip the quit dialog, and the
		// ad call runs only on the press that opens it.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(help){
				help = false;
			}
			else {
			isQuit = !isQuit;
            
				if(isQuit){
				print("yes");
                 AdsManager.Instance.ShowStartApp();
				}
			}
		}
	}

	void OnGUI () {
		GUI.skin = mySkin;
		// The main buttons are drawn only while neither overlay is open, so help and the quit
		// dialog block them.
		if(!isQuit && !help){
		
			GUI.DrawTexture(new Rect(Screen.width*0.3f,Screen.height*0.15f,Screen.width*0.35f,Screen.height*0.5f),title);
			// Shows the level panel and deactivates this menu, after which this OnGUI no longer
			// runs.
			if(GUI.Button(new Rect(Screen.width*0.69f,Screen.height*0.41f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,mySkin.customStyles[8])){
                gameUI1.camerarotationfalse = false;
				levelPanel.SetActive(true);
				gameObject.SetActive(false);
			}
			if(GUI.Button(new Rect(Screen.width*0.83f,Screen.height*0.25f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,mySkin.customStyles[1])){
				print(helpStatus);
				help = true;
			}
			if(GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.61f,Screen.width*0.2f,Screen.width*0.05f),string.Empty,mySkin.customStyles[2])){
			}
			 // Each toggle draws the icon for the current state and flips the stored string on
			 // click. It is saved at once so Update and later scenes see it.
			 if(PlayerPrefs.GetString("MusicOn")=="True"){
			 	if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.7f,Screen.width*0.1f,Screen.width*0.1f),music1,mySkin.customStyles[0])){
			 		PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
			 	}
                    
			 }
			 else{
			 	if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.7f,Screen.width*0.1f,Screen.width*0.1f),music2,mySkin.customStyles[0])){
			 		PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
			 	}
                    
			 }
			 if(PlayerPrefs.GetString("SoundOn")=="True"){
			 	if(GUI.Button(new Rect(Screen.width*0.54f,Screen.height*0.7f,Screen.width*0.1f,Screen.width*0.1f),sound1,mySkin.customStyles[0])){
			 		PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
			 	}
                    
			 }
			 else{
			 	if(GUI.Button(new Rect(Screen.width*0.54f,Screen.height*0.7f,Screen.width*0.1f,Screen.width*0.1f),sound2,mySkin.customStyles[0])){
			 		PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
			 	}
                    
			 }
		}
		if(help) DisplayHelp();
		if(isQuit) {
            GUI.DrawTexture(new Rect(Screen.width*0.05f,Screen.height*0.16f,Screen.width*0.9f,Screen.height*0.7f),texQuit);
			// Left button exits the application, right button just closes the dialog.
			if(GUI.Button(new Rect(Screen.width*0.26f,Screen.height*0.55f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,mySkin.customStyles[3])) Application.Quit();
			if(GUI.Button(new Rect(Screen.width*0.58f,Screen.height*0.55f,Screen.width*0.2f,Screen.height*0.2f),string.Empty,mySkin.customStyles[4])) isQuit=false;
		}
	}

	  public void DisplayHelp() {
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),helpTexture);
	 	
		// Both sides are sized from screen height, so the close button stays square on any aspect
		// ratio.
		if(GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.8f,Screen.height*0.155f,Screen.height*0.155f),string.Empty,mySkin.customStyles[18])) help=false;
		
	}
	void Main () {}

	IEnumerator Load(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.DontShow);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
}
