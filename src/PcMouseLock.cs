/*
 * Mouse version of the touch look. It only rotates while a target is assigned, the pointer is
 * inside rectRotate and the left button is held. Mouse X/Y axis movement accumulates into clamped
 * yaw and pitch. Each frame these rebuild the local rotation from originalRotation.
 */
using UnityEngine;
using System.Collections.Generic;// List ke liye.
[System.Serializable]
/// <summary>
/// Mouse look.
/// </summary>

 public class PcMouseLock : MonoBehaviour {

public  RotationAxes  axes  ;

public  float  sensitivityX ;

public  float  sensitivityY ;

public  float  minimumX ;

public  float  maximumX ;

public  float  minimumY ;

public  float  maximumY ;

public  float  rotationX;
public  float  rotationY ;

public  Quaternion  originalRotation  ;
/// <summary>
/// Only checked for presence: with no target, Update does nothing.
/// </summary>
public  Transform   target  ;
Rect rectRotate ;

public PcMouseLock() {
this.axes = RotationAxes.MouseXAndY ;

this.sensitivityX = 0.5f  ;

this.sensitivityY = 0.5f ;

this.minimumX = -360f ;

this.maximumX = 360f ;

this.minimumY = -20f;

this.maximumY = 20f;

// The left 85% of the screen, fixed once here from the screen size at that moment.
this.rectRotate = new Rect(0, 0, Screen.width - (Screen.width * 0.15f), Screen.height);

}

public virtual void Update (){
if (target && (this.rectRotate.Contains (Input.mousePosition ))&& ( Input.GetMouseButton(0) )) {
if (axes == RotationAxes.MouseXAndY) {
// GetAxis("Mouse X") gives this frame's mouse movement, scaled by the input settings.
rotationX += Input.GetAxis("Mouse X") * sensitivityX;
rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
rotationX = ClampAngle (rotationX, minimumX, maximumX);
rotationY = ClampAngle (rotationY, minimumY, maximumY);
var xQuaternion = Quaternion.AngleAxis (this.rotationX, Vector3.up);
var yQuaternion = Quaternion.AngleAxis (this.rotationY, -Vector3.right);
this.transform.localRotation = ((this.originalRotation * xQuaternion) *yQuaternion);
}
else {
if (this.axes == RotationAxes.MouseX) {
this.rotationX = this.rotationX + Input.GetAxis ("Mouse X") * this.sensitivityX;
this.rotationX = this.ClampAngle(this.rotationX, this.minimumX, this.maximumX);
var xQuaternion = Quaternion.AngleAxis(this.rotationX, Vector3.up);
this.transform.localRotation = this.originalRotation * xQuaternion;
}
else {
this.rotationY = this.rotationY + Input.GetAxis ("Mouse Y") * this.sensitivityY;
this.rotationY = this.ClampAngle(this.rotationY, this.minimumY, this.maximumY);
var yQuaternion = Quaternion.AngleAxis (-this.rotationY, Vector3.right);
this.transform.localRotation = this.originalRotation * yQuaternion;
}
}
}
else {
return;
}
}

public virtual void Start (){
// Make the rigid body not change rotation
if (this.GetComponent("Rigidbody")) {
rigidbody.freezeRotation = true;
}
this.originalRotation = this.transform.localRotation;

}
/// <summary>
/// Wraps at most once by 360, then clamps: 370 with limits ±20 gives 10.
/// </summary>
public virtual float ClampAngle (float angle  , float min , float max ){
if ((angle < -360f)) {
angle += 360f;
}
if ((angle > 360f)) {
angle -= 360f;
}
return Mathf.Clamp(angle, min, max);
}
}
