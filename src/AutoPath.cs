/*
 * Drives the horse (this object) around patrolPoints with a two-state machine and runs a scripted
 * ride from the current patrol index. In the moving state it walks to the current point. On
 * arrival it switches to waiting for a random delay, then advances the index, wrapping to 0, and
 * moves again. Update plays animations, camera switches and sounds for indices 0 to 4. At index 4
 * it dismounts the player and schedules DisableScript, which resets the player pose and turns this
 * component off. LateUpdate pins the height every frame.
 */
using UnityEngine;
using System.Collections.Generic;// List ke liye.
[System.Serializable]


public class AutoPath : MonoBehaviour {

/// <summary>
/// Needs at least one point, because the first Update reads index 0. The index wraps modulo this
/// array's length.
/// </summary>
public   Transform[]  patrolPoints;
public float  patrolWalkSpeed ;


public AnimationClip  patrolRunAnimation ;

/// <summary>
/// Random.Range on floats can return either bound. With the defaults of 2 to 5, the wait ends below
/// 1 second, so the actual pause is about 1 to 4 seconds.
/// </summary>
public float delayAtPatrolPointMin ;
public float delayAtPatrolPointMax ;
PatrolBehaviorState  patrolBehaviorState ;
int  patrolPointIndex ;
/// <summary>
/// Stays -1 until the first arrival. It is only counted down in the waiting state.
/// </summary>
float timeToWaitBeforeNextMove ;
Vector3  rotatePlane ;
//-------------------------//
public  GameObject horse ;

public  GameObject playerCamera ;
public  GameObject horseCamera;
public  Transform player;
public   Transform cameraPivotParent ;

public  AudioClip runHorseSound;
public  AudioClip twoLegHorseSound ;

/// <summary>
/// Update runs every frame while the index is 3, so this flag keeps the rearing sound to one play.
/// </summary>
bool isTwoLegSoundPlayed ;




/// <summary>
/// Saved Inspector values for these serialized fields replace these defaults.
/// </summary>
public AutoPath() {
this.patrolWalkSpeed = 2f;
this.delayAtPatrolPointMin = 2;
this.delayAtPatrolPointMax = 5;
}

public virtual void PlayRandomWalkAnimation (){
horse.animation.Play("horseRun",PlayMode.StopAll);
}

public virtual void Start (){
this.patrolPointIndex = 0;
this.patrolBehaviorState =PatrolBehaviorState.MovingToNextPatrolPoint;
this.timeToWaitBeforeNextMove = -1;

// Each call stops the AudioSource and starts the run sound again, so it restarts at 5 and at 7
// seconds.
Invoke( "runHorseSound1",5);
Invoke( "runHorseSound1",7);
isTwoLegSoundPlayed = false;


}

public virtual Vector3 GetCurrentDestination (){
return this.patrolPoints[this.patrolPointIndex].position;
}

public virtual void ChooseNextDestination (){
this.patrolPointIndex = this.patrolPointIndex + 1;
// go back to the first patrol point when we have hit the end of the patrol path
if (this.patrolPointIndex >= this.patrolPoints.GetLength(0)) {
this.patrolPointIndex = 0;
}
}

public virtual void UpdateMovingToNextPatrolPoint (){
// turn to face the patrol point
var patrolPointPosition = this.GetCurrentDestination();
this.transform.forward = patrolPointPosition - this.transform.position;
// keep moving towards the patrol point
this.transform.Translate( Vector3.forward * this.patrolWalkSpeed * Time.deltaTime);
var distanceFromPatrolPoint = this.GetCurrentDestination() - this.transform.position;
// go on to pick the next patrol point when you are close to reaching this one
if (distanceFromPatrolPoint.magnitude < 0.5) {
this.timeToWaitBeforeNextMove = UnityEngine.Random.Range(this.delayAtPatrolPointMin, this.delayAtPatrolPointMax);
this.patrolBehaviorState = PatrolBehaviorState.WaitingForNextMove;
}
}

public virtual void UpdateWaitingForNextMove (){
// Turns toward the point after the current one; after the last that is the first, as in
// ChooseNextDestination.
this.transform.rotation = Quaternion.Slerp (this.transform.rotation ,Quaternion.LookRotation( patrolPoints[(this.patrolPointIndex + 1) % this.patrolPoints.Length].position - transform.position) , 		Time.deltaTime * 20);
this.timeToWaitBeforeNextMove = this.timeToWaitBeforeNextMove - Time.deltaTime;
// Ending below 1 rather than 0 cuts one second off the wait: a draw of 3 pauses about 2 seconds.
if (this.timeToWaitBeforeNextMove < 1) {
this.ChooseNextDestination();
this.patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
}
}

public virtual void Update (){
if (this.patrolBehaviorState == PatrolBehaviorState.MovingToNextPatrolPoint) {
this.UpdateMovingToNextPatrolPoint();
}
else if (this.patrolBehaviorState == PatrolBehaviorState.WaitingForNextMove) {
this.UpdateWaitingForNextMove();
}

// The index only advances when leaving a point. So each branch runs every frame while heading to
// point k and waiting there.
if ( this.patrolPointIndex == 0){

horse.animation.Play("horseRun",PlayMode.StopAll);
player.animation.Play("runHorse",PlayMode.StopAll);
}else if( this.patrolPointIndex == 1){

horse.animation.CrossFade("horseWalk", 1,PlayMode.StopAll);
}else if( this.patrolPointIndex == 2){
horseCamera.SetActive(false);
playerCamera.SetActive(true);
horse.animation.CrossFade("horseWalk", 1,PlayMode.StopAll);
}else if( this.patrolPointIndex == 3){
if(!isTwoLegSoundPlayed){
audio.PlayOneShot(this.twoLegHorseSound,0.5f) ;
isTwoLegSoundPlayed = true;
}
// Carries the player with the horse's spine bone during the rearing animation.
player.parent = horse.transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");

horse.animation.Play("horseTwoLegs",PlayMode.StopAll);
player.animation.CrossFade("archerHorseTwoLegs", 0.8f,PlayMode.StopAll);

}else if( this.patrolPointIndex == 4){
// WrapMode.Once stops the get-off clip after a single play.
player.animation["archerHorseGetOff"].wrapMode =WrapMode.Once ;
player.animation.CrossFade("archerHorseGetOff", 0.1f,PlayMode.StopAll);
player.parent = cameraPivotParent;
// The guard keeps a single pending DisableScript, because this branch repeats every frame.
if(!IsInvoking("DisableScript"))
Invoke("DisableScript",1);
}
}

public virtual void runHorseSound1 (){
audio.Stop();
audio.loop = true;
audio.PlayOneShot(this.runHorseSound,5f);

}

public virtual void LateUpdate (){
// The move direction includes height differences between points, so y is forced back after
// Update's Translate.
this.transform.position = new Vector3(this.transform.position.x,-68.35529f,this.transform.position.z);

}

public virtual void GetOff (){
}

/// <summary>
/// Runs after the player was reparented to cameraPivotParent. It zeroes the local pose there and
/// hides the saddle. Disabling this component stops Update and LateUpdate.
/// </summary>
public virtual void DisableScript (){

player.localRotation =Quaternion.identity;
player.localPosition=new Vector3(0,0,0);
player.animation.CrossFade("idle",0.5f,PlayMode.StopAll);
horse.animation.CrossFade("horseWalk",0.5f,PlayMode.StopAll);

GameObject.Find("horseSaddle/horseSaddle").SetActive( false);

GetComponent<AutoPath>().enabled = false;

}
}
