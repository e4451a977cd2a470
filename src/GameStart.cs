/*
 * Runs a start countdown once per scene, then opens the static StartCanGo2 gate. Update starts
 * getReady a single time, using the static GameCanGo flag that Start resets. The coroutine waits 1
 * s, then shows countdown3 with a sound, swaps to countdown2 after 1.2 s, and after another 1 s
 * (3.2 s in all) sets StartCanGo2, which GameState needs before it can declare a win.
 */
using UnityEngine;
using System.Collections;

public class GameStart : MonoBehaviour {

public Texture2D countdown3;
public Texture2D countdown2;
public Vector2 pos = new Vector2(20,40);
public Vector2 size = new Vector2(60,20);
private Texture2D countdown;
private bool showCountdown;
public static bool StartCanGo2;
public Texture2D progressBarEmpty;
public AudioClip CollectSound;
public Vector2 Button1Pos = new Vector2((0.5F), (0.5F));
public Vector2 Button1Size = new Vector2((0.5F), (0.5F));

//resize
 private float baseW = 800;
 private float baseH = 480;
 private Vector3 scale;
 public bool InFoOk;
 public bool InO;
 public static bool GameCanGo;
public void Awake(){
 scale.x = Screen.width/baseW;
 scale.y = Screen.height/baseH;
 scale.z = 1;
 }
public void Start () {
StartCanGo2 =false;
GameCanGo=false;
}

public void Update () {
if(GameCanGo==false){
	GameCanGo=true;
	InO =true;
	StartCoroutine(getReady());
}
}


public IEnumerator getReady() {
yield return new WaitForSeconds (1);
showCountdown = true;
audio.PlayOneShot(CollectSound);
audio.volume =0.5f;
countdown = countdown3;
yield return new WaitForSeconds (1.2f);
countdown = countdown2;
yield return new WaitForSeconds (1);
StartCanGo2 = true;
showCountdown = false;
}

public void OnGUI () {
// Scales the GUI from 800x480 design units; scale.z is 1 so the matrix stays valid.
GUI.matrix = Matrix4x4.Scale(scale);
if ( showCountdown ){
// The texture is centred on Button1Pos in design units.
GUI.DrawTexture (new Rect (Button1Pos.x-Button1Size.x/2, Button1Pos.y-Button1Size.y/2, Button1Size.x, Button1Size.y), countdown);
}

}
}
