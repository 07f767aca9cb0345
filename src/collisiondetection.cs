using UnityEngine;

/// <summary>
/// Sits on the enemy's weapon and tracks the player's health in the static HEALTH, the mirror
/// of playercollision; when it runs out the mission-failed screen opens.
/// </summary>
public class collisiondetection : MonoBehaviour {

	public static int HEALTH = 1000;

	// Use this for initialization
	void Start () {

		// A static keeps its value across scene reloads, so it has to be reset on every Start.
		HEALTH = 1000;

	}

	void OnCollisionEnter (Collision collision ) {

		if(collision.gameObject.tag == "Player")
		{
			// Each "Player" contact takes 27, so 1000 reaches 0 or less on hit 38.
			HEALTH -= 27 ;

			if(HEALTH <= 0)

				gameUI1.lose = true;
		}
	}
}
