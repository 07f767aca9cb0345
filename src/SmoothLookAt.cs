/*
 * Orbits this camera around target. Update turns the first touch's drag into yaw x and pitch y and
 * records the last drag direction in flags. Unless gameUI1.camerarotationfalse is set, LateUpdate
 * adds an auto-spin, adjusts distance by scroll wheel or pinch, clamps it, and places the camera
 * behind target. That placement is applied only while a touch is down. Start copies the initial
 * angles and takes an accelerometer calibration.
 */
using UnityEngine;
using System.Collections.Generic;// List ke liye.
[System.Serializable]
[AddComponentMenu("Camera-Control/Key Mouse Orbit")]

public class SmoothLookAt : MonoBehaviour  {

public  Transform   target  ;
/// <summary>
/// Distance is clamped to this range every LateUpdate and starts at distanceInitial.
/// </summary>
public  float   distanceMin  = 10f ;

public  float   distanceMax  = 15f ;
public  float   distanceInitial  = 12.5f ;

public  float   scrollSpeed  = 1.0f;

public  float   xSpeed  = 250.0f ;

public  float   ySpeed  = 120.0f;

public  int     yMinLimit  = -40 ;

public  int     yMaxLimit  = 80;

/// <summary>
/// x is yaw and y is pitch, both in degrees, as passed to Quaternion.Euler.
/// </summary>
private float   x = 0.0f;

private float   y = 0.0f;

private float   distanceCurrent ;
public  float   startTime ;

/// <summary>
/// Drags are measured from this point, not frame to frame.
/// </summary>
public  Vector2  startPos  ;
public  bool    left ;

public  bool    right ;

public  bool    upperLeft  ;

public  bool    upperRight ;

public  Matrix4x4 calibrationMatrix;

public virtual void Start (){




calibrateAccelerometer();

Vector3 euler = transform.eulerAngles;
x = euler.y;
y = euler.x;
distanceCurrent = distanceInitial;

// Make the rigid body not change rotation
if (this.GetComponent("Rigidbody")) {
rigidbody.freezeRotation = true;
}
}

public virtual void Update (){

if (Input.touchCount > 0) {
var touch =Input.touches [0];
var touchPhase =touch.phase;
if (touchPhase == TouchPhase.Began) {
this.startPos =touch.position;
}else if (touchPhase == TouchPhase.Moved) {
// Mathf.Sign returns 1 for zero, so a purely vertical move counts as positive and sets right.
var horizontalPositive =(Mathf.Sign(touch.position.x - this.startPos.x) > 0);
var horizontalNegative =(Mathf.Sign(touch.position.x - this.startPos.x) < 0);
if (horizontalPositive) {
// Adds the offset from the start divided by 90 on each Moved frame: holding 180 px right adds 2
// degrees per frame.
this.x = this.x + (touch.position.x - this.startPos.x) / 90f;
this.right = true;
this.left = false;
}
else {
if (horizontalNegative) {
this.x = this.x + (touch.position.x - this.startPos.x) / 90f;
this.left = true;
this.right = false;
}
}
var verticalPositive = (Mathf.Sign(touch.position.y - this.startPos.y) > 0);
var verticalNegative = (Mathf.Sign(touch.position.y - this.startPos.y) < 0);
if (verticalPositive) {
// Subtracting means dragging up lowers the pitch.
this.y = this.y - (touch.position.y - this.startPos.y) / 90f;
this.upperRight = true;
this.upperLeft = false;
}
else {
if (verticalNegative) {
this.y = this.y - (touch.position.y - this.startPos.y) / 90f;
this.upperLeft = true;
this.upperRight = false;
}
}
}else if (touchPhase == TouchPhase.Ended) {

}
}
}

public virtual void LateUpdate (){
if(gameUI1.camerarotationfalse ==false){

if (target) {
// The flags stay set after the touch ends. So spin continues at 0.7 per frame in the last
// direction, or -0.3 per frame if neither flag was ever set.
if (this.right) {
x = x + 0.7f ;
}
else {
if (this.left) {
x = x - 0.7f;
}
else {
x = x - 0.3f ;
}
}
this.distanceCurrent = this.distanceCurrent - Input.GetAxis("Mouse ScrollWheel") * this.scrollSpeed;
if ((Input.touchCount > 1)) {
var touchZero =Input.GetTouch (0);
var touchOne = Input.GetTouch (1);
var touchSpan = touchZero.position -touchOne.position;
var previousTouchSpan =(touchZero.position - touchZero.deltaPosition) - (touchOne.position - touchOne.deltaPosition);
// If the pinch span grows by 20 px, the distance drops by 10 before the clamp.
this.distanceCurrent = this.distanceCurrent - (touchSpan.magnitude - previousTouchSpan.magnitude) / 2f;
}
this.distanceCurrent = Mathf.Clamp(this.distanceCurrent, this.distanceMin, this.distanceMax);
y = ClampAngle(y, yMinLimit, yMaxLimit);
var newRotation = Quaternion.Euler(y, x, 0);
// Places the camera distanceCurrent behind target along the rotated back axis, so it faces the
// target.
var newPosition = newRotation * new Vector3(0, 0, -this.distanceCurrent) + target.position;
// x keeps changing without touches, so the accumulated angle is applied on the next touch.
if (Input.touchCount != 0 ){
this.transform.rotation = newRotation ;
this.transform.position = newPosition ;
}
}
}
}

public static float ClampAngle (float angle  , float  min , float max ){
if ((angle < -360f)) {
angle += 360f;
}
if ((angle > 360f)) {
angle -= 360f;
}
return Mathf.Clamp(angle, min, max);
}

/// <summary>
/// Builds the rotation taking (0,0,-1) onto the current reading, then inverts it. Passing the held
/// pose through getAccelerometer then points along (0,0,-1).
/// </summary>
public virtual void calibrateAccelerometer (){
var accelerationSnapshot = iPhoneInput.acceleration ;
var rotateQuaternion = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1.0f), accelerationSnapshot);
this.calibrationMatrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1.0f, 1.0f, 1.0f)).inverse;
}

public virtual Vector3 getAccelerometer (Vector3 acceleration  ){
return calibrationMatrix.MultiplyVector(acceleration);
}
}
