/*
 * Rotates this object from the first touch's drag, only while that touch lies inside rectRotate.
 * Per-frame finger deltas times sensitivity accumulate into rotationX (yaw) and rotationY (pitch),
 * which ClampAngle bounds. Each frame the rotation is rebuilt from originalRotation, so it is
 * absolute relative to the starting pose. axes picks both axes, yaw only or pitch only.
 */
using UnityEngine;
using System.Collections.Generic;// List ke liye.
[System.Serializable]
/// <summary>
/// Mouse look.
/// </summary>

 public class MobileMouseLock : MonoBehaviour {

public  RotationAxes  axes  ;

public  float  sensitivityX ;

public  float  sensitivityY ;

public  float  minimumX  ;

public  float  maximumX  ;

public  float  minimumY  ;

public  float  maximumY  ;

public  float  rotationX ;
public  float  rotationY ;

public  Quaternion  originalRotation  ;

public  AudioClip   audioBackground;

Rect  rectRotate ;

public MobileMouseLock() {
this.axes =RotationAxes.MouseXAndY;
// At 0.5, a 40 px drag turns 20 degrees. Pitch is held to ±20 and yaw to ±360.
this.sensitivityX = 0.5f;
this.sensitivityY = 0.5f;
this.minimumX = -360f;
this.maximumX = 360f;
this.minimumY = -20f;
this.maximumY = 20f;


}

public virtual void Update (){
if (Input.touchCount > 0 && this.rectRotate.Contains (Input.GetTouch (0).position)) {
if (this.axes == RotationAxes.MouseXAndY) {
// deltaPosition is the touch's pixel movement since the previous frame.
this.rotationX += Input.GetTouch (0).deltaPosition.x * this.sensitivityX;
this.rotationY += Input.GetTouch (0).deltaPosition.y * this.sensitivityY;
this.rotationX = this.ClampAngle(this.rotationX, this.minimumX, this.maximumX);
this.rotationY = this.ClampAngle(this.rotationY, this.minimumY, this.maximumY);
var xQuaternion = Quaternion.AngleAxis(this.rotationX, Vector3.up);
var yQuaternion = Quaternion.AngleAxis(this.rotationY, -Vector3.right);
// Yaw is applied in the original frame and pitch in the yawed frame, so the view does not roll.
this.transform.localRotation = (this.originalRotation * xQuaternion) * yQuaternion;
}
else {
if (this.axes == RotationAxes.MouseX) {
this.rotationX += Input.GetTouch (0).deltaPosition.x * this.sensitivityX;
this.rotationX = this.ClampAngle(this.rotationX, this.minimumX, this.maximumX);
var xQuaternion = Quaternion.AngleAxis(this.rotationX, Vector3.up);
this.transform.localRotation = this.originalRotation * xQuaternion;
}
else {
this.rotationY += Input.GetTouch (0).deltaPosition.y * this.sensitivityY;
this.rotationY = this.ClampAngle(this.rotationY, this.minimumY, this.maximumY);
// Turning by -rotationY about right equals the two-axis branch's turn about -right.
var yQuaternion = Quaternion.AngleAxis(-this.rotationY, Vector3.right);
this.transform.localRotation = this.originalRotation * yQuaternion;
}
}
}
}

public virtual void Start (){
// Make the rigid body not change rotation
if (this.GetComponent("Rigidbody")) {
rigidbody.freezeRotation = true;
}
this.originalRotation = this.transform.localRotation;
// Covers the left 85% of the screen; a 1000 px wide screen gives 850 px. Touches in the right
// strip are ignored. The screen size is read here, as a constructor may not read it.
this.rectRotate = new Rect (0 , 0 , Screen.width -(Screen.width * 0.15f)  , Screen.height);

}
/// <summary>
/// Wraps at most once by 360 before clamping. For example, 370 becomes 10, and -400 becomes -40,
/// which clamps to -20 with the pitch limits.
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
