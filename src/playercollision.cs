using UnityEngine;

/// <summary>
/// Tracks the opponent's health in the static HEALTH and draws the health bar; other scripts
/// read HEALTH to decide whether to keep fighting.
/// </summary>
public class playercollision : MonoBehaviour {

	
	public GameObject enemy ;

	public AnimationClip myplayerhit1 ;
	public AnimationClip myplayerhit2 ;

	public AnimationClip myplayeridle ;
	public AnimationClip enemydeath ;
	
	private int INITIAL_HEALTH = 1000;
	public static int HEALTH = 1000;
	public Texture clockBG;
	public Texture clockFG;
	
	private float clockFGMaxWidth;
	
	public float currentHealth;
	
	private int btnHealthX;
	
	private int btnHealthY; 
	
	private int btnHealthWidth;
	
	private int btnHealthHeight;
	
	/// <summary>
	/// Read at Start; a later screen-size change is not picked up.
	/// </summary>
	float SW;
	float SH; 


	public AudioClip enemyhitsound ;

	public AudioClip enemydeathsound ;
	public AudioClip sowrdsound ;

	
	public  GameObject particle;


	// Use this for initialization
	void Start () {

		SW = Screen.width;
		SH = Screen.height;
		particle.SetActive(false);

		
			
			enemy.animation[myplayerhit1.name].layer=4;
			enemy.animation[myplayerhit2.name].layer=5;
		
		enemy.animation[myplayerhit1.name].speed=0.3f ;
		
		
		
		
			enemy.animation[enemydeath.name].layer=7;
			
	
		enemy.animation[enemydeath.name].speed=0.8f ;

		clockFGMaxWidth = clockFG.width;
		currentHealth = 102;
		
		// A static keeps its value across scene reloads, so it has to be reset on every Start.
		HEALTH = INITIAL_HEALTH;
		btnHealthWidth       =(int)(SH*0.332f);  
		btnHealthHeight      =(int)(SH*0.043f);
		btnHealthX           =(int)(SH*1.1365f);
		btnHealthY           =(int)(SH*0.03f);	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter (Collision collision ) {


		
		// Contacts after the kill are ignored, so the death and deathanim come once.
		if(collision.gameObject.tag == "enemy" && HEALTH > 0)
		{
			
			
			enemy.animation.Play(myplayerhit1.name , PlayMode.StopAll );

			if(PlayerPrefs.GetString("SoundOn")=="True")
				
				audio.PlayOneShot(enemyhitsound, 5.0F );
				
				
		
			// Each "enemy" contact takes 27, so 1000 reaches 0 or less on hit 38 (37 × 27 = 999).
			HEALTH -= 27 ;

			
			
			if(HEALTH <= 0)
			{								
				
				enemy.animation.CrossFade(enemydeath.name,1.5f,PlayMode.StopAll);
				
				if(PlayerPrefs.GetString("SoundOn")=="True")
					
					audio.PlayOneShot(enemydeathsound, 5.0F );
					
				// The 3 s wait lets the death crossfade play before the result screen.
				Invoke("deathanim", 3);
				
			}
			
			
		}
		// A collision tagged anything other than "sowrdcollision" hides the particle, so it only
		// shows for sword-on-sword contact.
		if(collision.gameObject.tag == "sowrdcollision")
		{
		
			particle.SetActive(true);
			
			if(PlayerPrefs.GetString("SoundOn")=="True"){
			
				// The clash is quieter through its own scale, so the source's volume stays for the hits.
				audio.PlayOneShot (sowrdsound , 0.5F);
				
			}
			
		}	
		else
		particle.SetActive(false);

	}
	
	
	void deathanim()
	{
		
		// The mission-complete screen opens only when every enemy is gone; otherwise only this
		// kill is flagged.
		if(Enemies_Kill.mission_complete)
		{
			print("yes");
			
			gameUI1.missioncomplete = true;		
			
		}
		else
			
			gameUI1.enemies_Kill = true;		
	}
	
	
	
	void OnGUI () {
		
		// currentHealth starts at 102, and once a hit lands it is synced with HEALTH below, so
		// it drops to 25 or less after 36 hits (1000 − 36×27 = 28 still above, 37 hits gives 1).
		if(currentHealth <= 25)
		{
			
			gameUI1.missioncomplete = true;
			
		}
		
		float clockFGSize;
		
		// Before the first hit the bar scales from currentHealth/100 (102 → 1.02); after that it
		// scales from HEALTH/1000.
		if(HEALTH == INITIAL_HEALTH){
			
			clockFGSize = ((currentHealth / 100) * btnHealthWidth) / 1.23f;
			
		}
		
		
		else{
			
			currentHealth = HEALTH;
			clockFGSize = ((currentHealth / INITIAL_HEALTH) * btnHealthWidth) / 1.23f	;
			
		}
		
		if(HEALTH > 0 )
		GUI.DrawTexture(new Rect(SH*1.18f , btnHealthY+btnHealthY*1.2f,clockFGSize  , btnHealthHeight-btnHealthHeight*1.6f),clockFG);
		//For Clock Box
		GUI.DrawTexture(new Rect(btnHealthX , btnHealthY , btnHealthWidth , btnHealthHeight), clockBG);
		
	} 
}
