/*
 * Moves this object along its local z axis from the Horizontal input axis. It plays walk or attack
 * on the adventurer transform according to its distance from PlayerPosition.
 */
using UnityEngine;

public class playercontrol : MonoBehaviour {

	public Vector3 forward ;

	public float speed=10 ;

	public AnimationClip playerwalk ;
	public AnimationClip playerattack1 ;
	public AnimationClip playeridle ;

	public Transform adventurer ;
	public Transform enemy ;

	public GUISkin skin ;

	public bool walk ;

	public float forwardSpeed = 0.05f;

	private Transform thisTransform;

	public float distance ;

	public Transform PlayerPosition;

	// Use this for initialization
	void Start () {

		walk = false ;

		thisTransform= (Transform) this.GetComponent(typeof( Transform ));

		adventurer.animation[playerwalk.name].layer=1 ;
		adventurer.animation[playeridle.name].layer=2 ;
		adventurer.animation[playerattack1.name].layer=3 ;

		adventurer.animation.Play(playeridle.name , PlayMode.StopAll);
	
	}
	
	// Update is called once per frame
	void Update () {


		float distance = Vector3.Distance(PlayerPosition.position , transform.position);
		
		float translationX = Input.GetAxis("Horizontal");
		
		// Applied per Update call, not scaled by time: full input with forwardSpeed 0.05 moves
		// 0.0015 units.
		translationX *= forwardSpeed*0.03f;
		
		transform.Translate( new Vector3(0,0, translationX ));
		
		
		
		 // Walk crossfades in (2.7352, 9.856475), and attack plays only in the narrow (1.208515,
		 // 1.236756) band. Other distances leave the current clip playing.
		 if(distance < 9.856475f && distance >2.7352f  )
			
			adventurer.animation.CrossFade (playerwalk.name , 1.5f , PlayMode.StopAll ) ;
		
		else if(distance < 1.236756f && distance > 1.208515f  )	
			
			adventurer.animation.Play(playerattack1.name,PlayMode.StopAll);

	}
	void OnGUI () {

		if(GUI.Button(new Rect(Screen.width*0.125f,Screen.height*0.05f,Screen.width*0.05f,Screen.height*0.05f ) , "walk" ))

			walk = true ;

	}
}
