/*
 * An empty component with no fields or behaviour of its own.
 */
using UnityEngine;
using System.Collections.Generic;// List ke liye.
[System.Serializable]

public class Enemies_Kill2 : MonoBehaviour  {

public Enemies_Kill2() {
}
}
