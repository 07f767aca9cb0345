/*
 * Plays a timed menu demo: a 15-second countdown in myTimer picks which sword animation plays, and
 * OnGUI formats the remaining time as minutes, seconds and hundredths.
 */
using UnityEngine;

public class menuplayeranimations : MonoBehaviour {

	public  static float myTimer ;
	string textTime ;
	int minutes ;
	int seconds ;
	int fraction ;
	public GUISkin skin ;
	public Transform player ;
	public AnimationClip idlesword ;
	public AnimationClip shieldblock;
	public AnimationClip swordstance;
	public AnimationClip swordstrike1;
	public AnimationClip swordstrike2;
	public AnimationClip swordstrike3;
	// Use this for initialization
	void Start () {

		minutes = 0;

		seconds = 0;

		fraction = 0;

		myTimer = 15 ;

		
	
		// Each clip gets its own layer, except the three strikes, which share layer 14.
		player.animation[idlesword.name].layer=11;
		
		player.animation[shieldblock.name].layer=12;
		
		player.animation[swordstance.name].layer=13;
		
		player.animation[swordstrike1.name].layer=14;
		
		player.animation[swordstrike2.name].layer=14;
		
		player.animation[swordstrike3.name].layer=14;
	
	}
	
	// Update is called once per frame
	void Update () {

		// Boundary values such as exactly 12 or 9, and the span from 0 to 1, match no branch, so
		// the clip already playing carries on.
		myTimer -= Time.deltaTime;
		if(myTimer > 12 && myTimer < 15)	
		
			player.animation.Play(idlesword.name,PlayMode.StopAll);
		
		else if(myTimer > 9 && myTimer < 12)	
			
			player.animation.Play(swordstance.name,PlayMode.StopAll);
		
		else if(myTimer > 7 && myTimer < 9)	
			
			player.animation.Play(swordstrike1.name,PlayMode.StopAll);
		
		else if(myTimer > 5 && myTimer < 7)	
			
			player.animation.Play(swordstrike2.name,PlayMode.StopAll);

		else if(myTimer > 3 && myTimer < 5)	
			
			player.animation.Play(swordstrike3.name,PlayMode.StopAll) ;
		else if(myTimer > 1 && myTimer < 3)	
			
			player.animation.Play(idlesword.name,PlayMode.StopAll) ;

		else if(myTimer < 0)
		
			player.animation.Play(swordstance.name,PlayMode.StopAll);

		
		
		
	}
	void OnGUI () {

		GUI.skin = skin ;

		if(myTimer > 0 )
		
		{
			
			// Example: 13.456 gives 0 minutes, 13 seconds and 1345 % 100 = 45, formatted as
			// 00:13:45. At 0 or below, the last values stay.
			minutes = (int) (myTimer / 60);
			
			seconds = (int) (myTimer % 60);
			
			fraction  = (int) (myTimer * 100) % 100;
			
		}
		textTime = string.Format ("{0:00}:{1:00}:{2:00}" , minutes , seconds , fraction);
		
	}
}
