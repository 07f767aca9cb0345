/*
 * Chase-and-duel control for a second enemy. Each frame it steers the NavMeshAgent toward the
 * object named "ArcherPlayer", picks walk or idle clips by distance, and at close range stops the
 * agent and raises show. OnGUI shows three action buttons only while show holds, time runs at
 * scale 1, and both health values exceed 25. A press sets a flag that the next Update consumes,
 * playing the clip and scheduling a crossfade back to playeridle. The A and D keys trigger the
 * second attack and defence directly, with no range or health check.
 */
using UnityEngine;

public class navmesh1 : MonoBehaviour {
		public Transform adventurer ;
		
		private NavMeshAgent My_NMA ;
		
		private Vector3 PlayerPosition ;
		
		private Vector3 PlayerDirection ;
		
		
		private Transform MyTransform ;
		public  static float PlayerDistance ;
		
		public GameObject Player ;

		/// <summary>
		/// Set by the OnGUI buttons, then read and cleared in Update.
		/// </summary>
		bool attack ;
		
		/// <summary>
		/// Public static and true only within 2.6 units; it gates the button display.
		/// </summary>
		public static bool show ;
		
		bool defence ;
		
		bool attack2 ;
	
		public AnimationClip enemywalk ;
		public AnimationClip enemyattack1 ;
		public AnimationClip enemyattack2;
		public AnimationClip playeridle ;
	public AnimationClip playerdefence ;
	public AnimationClip playeridle1 ;




		public GUISkin guiSkin ;
		
		public Texture attack1 ;
		public Texture attackscnd ;
		public Texture defncebtn ;


		// Use this for initialization
		void Start () {

		show = false ;
		adventurer.animation[playerdefence.name].layer=1 ;
		adventurer.animation[playerdefence.name].speed=1 ;
		
		
		}
		
		// Update is called once per frame
		void Update () {
		
		My_NMA = (NavMeshAgent) this.GetComponent(typeof( NavMeshAgent )) ;
			
			MyTransform= this.transform;
			
			Player = GameObject.Find("ArcherPlayer");
			
			PlayerPosition =  Player.transform.position;
			
			PlayerDirection = PlayerPosition- MyTransform.position;
			
			PlayerDistance = Vector3.Distance( PlayerPosition , MyTransform.position);
			
			My_NMA.SetDestination(PlayerPosition);
		
		// Bands: walk in (2.730078, 7.959694], idle1 in (2.6, 2.730078], close range at 2.6 or
		// less. For example, 2.65 plays idle1 and leaves show false.
		if(PlayerDistance <= 7.959694f &&PlayerDistance >2.730078f  )
			
			adventurer.animation.Play (enemywalk.name , PlayMode.StopAll ) ;
		
		if(PlayerDistance <= 2.730078f && PlayerDistance > 2.6f  )	
			
			adventurer.animation.Play(playeridle1.name,PlayMode.StopAll);
		
		 if(PlayerDistance <= 2.6f )
		{
			My_NMA.Stop();
			show = true ;
			// As in navmesh, actions run only while both health values are above 0.
			if(playercollision.HEALTH > 0 && collisiondetection.HEALTH > 0 )
			
			{
			 
				
				// Each flag is cleared once its Invoke is queued, so a press plays its clip and
				// schedules the return to idle once.
				if(attack == true)
				{
				adventurer.animation.Play(enemyattack1.name,PlayMode.StopAll);
				
				Invoke("attackanimation", 0.5f);
				attack = false ;
				
				}
				
				
				if(defence == true)
				{
				
					adventurer.animation.Play(playerdefence.name,PlayMode.StopAll);
				
				    Invoke("defenceanim", 2) ;
				    defence = false ;
				}
				
				if(attack2 == true)
				{
				
					adventurer.animation.Play(enemyattack2.name,PlayMode.StopAll);
				
					Invoke("attack2animation", 0.5f);
					attack2 = false ;
				
				}
				
				
			 
			   
			}
			}
			else
				show = false ;

		
		// For checking desktop
		
		if(Input.GetKeyDown(KeyCode.A))    
		{
			adventurer.animation.Play(enemyattack2.name,PlayMode.StopAll);
			
			Invoke("attack2animation", 0.5f);
			
		}
		
		if(Input.GetKeyDown(KeyCode.D))    
		{
			adventurer.animation.Play(playerdefence.name,PlayMode.StopAll);
			
			Invoke("defenceanim", 2);
			
		}
		
	}
	
	/// <summary>
	/// Invoked by name 0.5 s after the first attack; it clears the flag again and crossfades back
	/// to idle over 1.5 s.
	/// </summary>
	void attackanimation () 
	{
		
		attack = false ;
		
		
		adventurer.animation.CrossFade(playeridle.name, 1.5f, PlayMode.StopAll);
		
		
	}
	
	/// <summary>
	/// Runs 2 s after a defence, so the block holds longer than either attack.
	/// </summary>
	void defenceanim()
	{
		defence = false ;
		
		


		adventurer.animation.CrossFade(playeridle.name, 1.5f, PlayMode.StopAll);
		
		
	}
	
	void attack2animation () 
	{
		
		attack2 = false ;
		
		adventurer.animation.CrossFade(playeridle.name, 1.5f, PlayMode.StopAll);
		
		
	}
	
	void OnGUI () {
		
		// At 1920×1080 each button is 288×162 px; the first starts at x 1449.6.
		if( Time.timeScale == 1f && playercollision.HEALTH > 25 && collisiondetection.HEALTH > 25 && show == true )
		{
		if(GUI.Button(new Rect(Screen.width*0.755f,Screen.height*0.8f,Screen.width*0.15f,Screen.height*0.15f) , attack1 ,guiSkin.customStyles[0]))
		
			attack = true ;
		
		if(GUI.Button(new Rect(Screen.width*0.835f,Screen.height*0.65f,Screen.width*0.15f,Screen.height*0.15f) , defncebtn ,guiSkin.customStyles[0]))
		
			defence = true ;
		
		if(GUI.Button(new Rect(Screen.width*0.915f,Screen.height*0.8f,Screen.width*0.15f,Screen.height*0.15f) , attackscnd ,guiSkin.customStyles[0]))
		
			attack2 = true ;
		
		
		
		
		}
		
		
	}
		
	}
