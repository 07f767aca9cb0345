/*
 * While the shared flag gameUI1.enemies_Kill is set, OnGUI pauses time, shows the label, swaps
 * player1/Enemies1 for player2/Enemies2 and marks mission_complete. A mouse click while the label
 * shows clears the flag and resumes time.
 */
using UnityEngine;
using System.Collections.Generic;// List ke liye.
[System.Serializable]


public class Enemies_Kill  : MonoBehaviour {
    //--------GameCode---------
public  GameObject  player2  ;

public  GameObject   Enemies2;
public  GameObject  player1  ;
public  GameObject   Enemies1;
public  GameObject   lebel_Texture;
public  Rect    lebel_rect  ;
 public bool  enemies2  ;
 public	GameObject   game_object1;
public    GameObject  game_object2;







public static  bool   mission_complete  =  false;
    /// <summary>
    /// mission_complete is static, so it is reset here on each load.
    /// </summary>
    public virtual void Awake (){
mission_complete = false;
}

public virtual void Update (){

if( Input.GetMouseButtonDown(0)){
if( this.lebel_Texture.activeSelf){

gameUI1.enemies_Kill = false ;
Time.timeScale = 1;
this.lebel_Texture.SetActive(false);

print("enemie 2");
}
}

}

public virtual void OnGUI (){

if (gameUI1.enemies_Kill) {

Time.timeScale = 0;
this.lebel_Texture.SetActive(true);
player2.SetActive(true);
Enemies2.SetActive(true);
player1.SetActive(false);

Enemies1.SetActive(false);
Enemies_Kill.mission_complete = true;

print("EEEEnemie 45855");
}

}
}
