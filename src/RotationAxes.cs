/*
 * Serializable choice of mouse axes for rotation: both, X only, Y only.
 */
using System;

[Serializable]
public enum RotationAxes
{
	MouseXAndY = 0,
	MouseX = 1,
	MouseY = 2,
}
