/*
 * Draws the in-level GUI in 800x480 design units scaled to the real screen. It shows a counter of
 * AiCount over AiTarget and, when the level is won, lost, timed out or paused, a panel of Menu,
 * Retry, Resume and Next buttons. Menu, Retry and Next wait for GameState's MenuCan flag. Next
 * advances the shared Menu1.levelgo by one and reloads the preload scene, using the WinGo flag so
 * each click moves one level.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {

public Texture2D MenuGui;
public Texture2D RetryGui;
public Texture2D NextGui;
public Texture2D ResumeGui;

//button
public Vector2 Button1Pos = new Vector2((0.5F), (0.5F)); //menu
public Vector2 Button2Pos = new Vector2((0.5F), (0.5F));//retry
public Vector2 Button3Pos = new Vector2((0.5F), (0.5F)); //next
public Vector2 Button4Pos = new Vector2((0.5F), (0.5F)); //resume
public Vector2 Button5Pos = new Vector2((0.5F), (0.5F));
/// <summary>
/// Set true by Update while GameState.Win holds and cleared by whichever Next branch fires, so a
/// single click advances levelgo by exactly one step.
/// </summary>
public static bool WinGo;

public Vector2 Button1Size = new Vector2((0.5F), (0.5F)); //menu
public Vector2 Button2Size= new Vector2((0.5F), (0.5F));//retry
public Vector2 Button5Size= new Vector2((0.5F), (0.5F));

public GUISkin StartSkin;
public GUISkin StartSkin2;

 /// <summary>
 /// Design resolution; Awake divides the real screen size by these to get the GUI scale, e.g. a
 /// 1600x960 screen gives a scale of (2,2).
 /// </summary>
 private float baseW = 800;
 private float baseH = 480;
 private Vector2 scale;


public void Start () {
WinGo =false;
}

public void Update () {
// WinGo is only set true here; the Next branches are the only place that clear it, and Start
// resets it when the scene loads.
if(GameState.Win ==true) WinGo =true; 
}


public void Awake(){
 scale.x = Screen.width/baseW;
 scale.y = Screen.height/baseH;
 }
 
public void OnGUI () {
// Scales every rect below around the top-left corner, so positions and sizes are given in 800x480
// units.
GUIUtility.ScaleAroundPivot(scale, Vector2.zero);
GUI.skin = StartSkin2;
// Always drawn, with a label such as 3/10, and clicking it does nothing. Rects are centred on
// their position, e.g. pos (400,240) with size (100,40) gives (350,220,100,40).
if (GUI.Button (new Rect (Button5Pos.x-Button5Size.x/2, Button5Pos.y-Button5Size.y/2, Button5Size.x, Button5Size.y),(""+GameState.AiCount+"/"+GameState.AiTarget))) {
 }
if(GameState.Win ==true || GameState.Lose ==true || GameState.Timer ==true || GameButton.PauseOk ==true){
//MENU
if(object.Equals(GameState.MenuCan, true)){
GUI.skin = StartSkin;
if (GUI.Button (new Rect (Button1Pos.x-Button1Size.x/2, Button1Pos.y-Button1Size.y/2, Button1Size.x, Button1Size.y),MenuGui)) {
Application.LoadLevel ("Menu");
AdmobAdAndroid.Instance().LoadInterstitialAd(false, null, 0);
 }
}
//RETRY
if (object.Equals(GameState.MenuCan, true)){
// Reloads the preload scene without touching Menu1.levelgo.
if (GUI.Button (new Rect (Button2Pos.x-Button1Size.x/2, Button2Pos.y-Button1Size.y/2, Button1Size.x, Button1Size.y),RetryGui)) {
AdmobAdAndroid.Instance().LoadInterstitialAd(false, null, 0);
Application.LoadLevel ("preload");
 }
}

//RESUME
if(GameButton.PauseOk ==true && GameState.Win ==false && GameState.ApeDead ==false && GameState.Timer ==false){
GameState.MenuCan =true;
if (GUI.Button (new Rect (Button4Pos.x-Button2Size.x/2, Button4Pos.y-Button2Size.y/2, Button2Size.x, Button2Size.y),ResumeGui)) {
// Clearing PauseOk hides PauseGui on GameButton's next Update, and clearing PauseS lets the pause
// sound play again on the next touch pause.
GameState.MenuCan =false;
GameButton.PauseOk =false;
GameButton.PauseS =false;
 }
}
}

//NEXT
if(GameState.Win ==true){
if(object.Equals(GameState.MenuCan, true)){
 if (GUI.Button (new Rect (Button3Pos.x-Button1Size.x/2, Button3Pos.y-Button1Size.y/2, Button1Size.x, Button1Size.y),NextGui)) {
 AdmobAdAndroid.Instance().LoadInterstitialAd(false, null, 0);
 // These are separate ifs checked in order, so each branch clears WinGo before the next test.
 // Without that, levelgo 1 would become 2, then match the levelgo==2 test and keep climbing to 41
 // in one click. E.g. levelgo 5 with WinGo true sets 6 and loads preload, and the levelgo==6 test
 // then fails on WinGo.
 if(Menu1.levelgo ==1 && WinGo ==true ){
 	WinGo = false;
 	Menu1.levelgo =2;
 	print ("GOod");
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==2 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =3;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==3 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =4;
 	Application.LoadLevel ("preload");
 	}
 	 if(Menu1.levelgo ==4 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =5;
 	Application.LoadLevel ("preload");
 	}
 	
 	  if(Menu1.levelgo ==5 && WinGo ==true ){
 	  	WinGo = false;
 	Menu1.levelgo =6;
 	Application.LoadLevel ("preload");
 	}
 if(Menu1.levelgo ==6 && WinGo ==true ){
 	WinGo = false;
 	Menu1.levelgo =7;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==7 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =8;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==8 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =9;
 	Application.LoadLevel ("preload");
 	}
 	 if(Menu1.levelgo ==9 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =10;
 	Application.LoadLevel ("preload");
 	}
 if(Menu1.levelgo ==10 && WinGo ==true ){
 	WinGo = false;
 	Menu1.levelgo =11;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==11 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =12;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==12 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =13;
 	Application.LoadLevel ("preload");
 	}
 	 if(Menu1.levelgo ==13 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =14;
 	Application.LoadLevel ("preload");
 	}
     if(Menu1.levelgo ==14 && WinGo ==true ){
     	WinGo = false;
 	Menu1.levelgo =15;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==15 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =16;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==16 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =17;
 	Application.LoadLevel ("preload");
 	}
 	 if(Menu1.levelgo ==17 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =18;
 	Application.LoadLevel ("preload");
 	}
 	 if(Menu1.levelgo ==18 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =19;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==19 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =20;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==20 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =21;
 	Application.LoadLevel ("preload");
 	}
 	 if(Menu1.levelgo ==21 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =22;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==22 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =23;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==23 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =24;
 	Application.LoadLevel ("preload");
 	}
 	 if(Menu1.levelgo ==24 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =25;
 	Application.LoadLevel ("preload");
 	}
     if(Menu1.levelgo ==25 && WinGo ==true ){
     	WinGo = false;
 	Menu1.levelgo =26;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==26 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =27;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==27 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =28;
 	Application.LoadLevel ("preload");
 	}
 	 if(Menu1.levelgo ==28 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =29;
 	Application.LoadLevel ("preload");
 	}
 	 if(Menu1.levelgo ==29 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =30;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==30 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =31;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==31 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =32;
 	Application.LoadLevel ("preload");
 	}
 	 if(Menu1.levelgo ==32 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =33;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==33 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =34;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==34 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =35;
 	Application.LoadLevel ("preload");
 	}
 	 if(Menu1.levelgo ==35 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =36;
 	Application.LoadLevel ("preload");
 	}
     if(Menu1.levelgo ==36 && WinGo ==true ){
     	WinGo = false;
 	Menu1.levelgo =37;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==37 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =38;
 	Application.LoadLevel ("preload");
 	}
  if(Menu1.levelgo ==38 && WinGo ==true ){
  	WinGo = false;
 	Menu1.levelgo =39;
 	Application.LoadLevel ("preload");
 	}
 	 if(Menu1.levelgo ==39 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =40;
 	Application.LoadLevel ("preload");
 	} 
 	 // From 40 the click sets levelgo to 41 and goes to the Menu scene instead. At 41 or any value
 	 // outside 1..40 no branch matches, and the click only makes the ad call.
 	 if(Menu1.levelgo ==40 && WinGo ==true ){
 	 	WinGo = false;
 	Menu1.levelgo =41;
 	Application.LoadLevel ("Menu");
 	}
 }
}
}
}
}
