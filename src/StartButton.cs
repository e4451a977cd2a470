/*
 * Draws one skinned, blank start button, scaled from 800x480 design units and centred on
 * Button1Pos, until it is clicked. A click sets the static StartClicked. Start seeds StartClicked
 * from des, so with des true the button never shows.
 */
using UnityEngine;

public class StartButton : MonoBehaviour {

public GUISkin StartSkin;

//button
public Vector2 Button1Pos = new Vector2((0.5F), (0.5F));
public Vector2 Button1Size = new Vector2((100), (40)); 

//resize
 private float baseW = 800;
 private float baseH = 480;
 private Vector2 scale;
 public static bool  StartClicked;
 public static bool  StartPending;
 public bool des;
 private bool Preload;
 
 
 public void Awake(){
 // E.g. an 800x480 screen gives scale (1,1), and the default 100x40 button keeps its size.
 scale.x = Screen.width/baseW;
 scale.y = Screen.height/baseH;
 }
 
 
 public void Start(){
 StartPending= false;
 StartClicked= des;
 }
public void OnGUI () {
GUIUtility.ScaleAroundPivot(scale, Vector2.zero);
GUI.skin = StartSkin;
if(!StartClicked){
 if (GUI.Button (new Rect (Button1Pos.x-Button1Size.x/2, Button1Pos.y-Button1Size.y/2, Button1Size.x, Button1Size.y),"")) {
 StartClicked=true;
 }
}
}

}
