/*
 * Drives an enemy's NavMeshAgent toward the object named "adventurer" each frame while both health
 * values are above zero. From the distance it picks an animation on the adventurer transform, and
 * it publishes that distance in the static PlayerDistance.
 */
using UnityEngine;

public class navmesh : MonoBehaviour {
	public Transform adventurer ;

	private NavMeshAgent My_NMA ;

	private Vector3 PlayerPosition ;

	private Vector3 PlayerDirection ;


	private Transform MyTransform ;
	public  static float PlayerDistance ;

	public GameObject Player ;

	public AnimationClip enemywalk ;
	public AnimationClip enemyattack1 ;
	public AnimationClip enemyattack2;
	public AnimationClip enemyidle ;

	// Use this for initialization
	void Start () {

		adventurer.animation[enemywalk.name].layer=1;
		adventurer.animation[enemyattack1.name].layer=2;
		adventurer.animation[enemyattack2.name].layer=3;
		
		adventurer.animation[enemyattack1.name].speed=0.7f ;
		adventurer.animation[enemyattack2.name].speed=0.7f ;
		
	}
	
	// Update is called once per frame
	void Update () {


		if(playercollision.HEALTH > 0 && collisiondetection.HEALTH > 0 )
		
		{
		My_NMA = (NavMeshAgent) this.GetComponent(typeof( NavMeshAgent )) ;

		MyTransform= this.transform;

		
		Player = GameObject.Find("adventurer");
		
		PlayerPosition =  Player.transform.position;
		
		PlayerDirection = PlayerPosition- MyTransform.position;
		
		PlayerDistance = Vector3.Distance( PlayerPosition , MyTransform.position);
		
		My_NMA.SetDestination(PlayerPosition);

		// Bands: walk from above 2.010434 up to 7.959694, idle down to 1.99, and the attack zone
		// at or below that. Beyond 7.959694 the agent still chases, but no clip changes.
		if(PlayerDistance <= 7.959694f &&PlayerDistance >2.010434f  )
			
			adventurer.animation.Play (enemywalk.name , PlayMode.StopAll ) ;
		
		 if(PlayerDistance <= 2.010434f && PlayerDistance > 1.99f  )	
			
			adventurer.animation.Play(enemyidle.name,PlayMode.StopAll);
		
		else if(PlayerDistance <= 1.99f )
		{
			My_NMA.Stop();

	
			// Range(0, 35) returns 0 to 34, so each frame has a 3 in 35 chance of starting one of
			// the three crossfades.
			int rand = Random.Range(0 , 35);
		
			if( rand == 0)
				
				adventurer.animation.CrossFade(enemyattack1.name, 1.5f, PlayMode.StopAll);
			
			else if( rand == 1)
				
				adventurer.animation.CrossFade(enemyattack2.name, 1.5f, PlayMode.StopAll);
			
			else if(rand == 2)
				
				adventurer.animation.CrossFade(enemyidle.name, 1.5f, PlayMode.StopAll);
			
		   


		}

		}
		
		
		
		
	}

}
