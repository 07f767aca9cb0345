/*
 * Shows a Unity Advertisements "display" placement on the first Start while the static isMenuAds
 * is set. It then clears the flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;// List ke liye.

[System.Serializable]

public class leadboltads  : MonoBehaviour {

public leadboltads() {
}

public static  bool   isMenuAds  = true;

public virtual void Start (){
if (leadboltads.isMenuAds == true) {
this.loadDisplayAd();
leadboltads.isMenuAds = false ;
}
}

public virtual void Update (){}

/// <summary>
/// Any failure event shows the ad again.
/// </summary>
public virtual void onModuleFailedEvent (){
loadDisplayAd();
}

public virtual void loadDisplayAd (){ UnityEngine.Advertisements.Advertisement.Show("display"); }
}
