/*
 * Enters the pause state when Escape is pressed or a touch lands on RetryButton, but only while
 * the ape is alive and the level is not won. It does this by setting the shared PauseOk flag,
 * which Update copies onto PauseGui's active state and GameMenu reads.
 */
using UnityEngine;

public class GameButton : MonoBehaviour {

public GUITexture RetryButton ;
public static bool PauseOk;
public GameObject PauseGui;
public AudioClip PauseSound ;
public static bool PauseS;

public void Start () {
PauseOk =false;
PauseS =false;
}

public void Update () {
if(PauseOk == true) 
PauseGui.SetActiveRecursively (true);
if(PauseOk == false) 
PauseGui.SetActiveRecursively (false);

if(GameState.ApeDead == false && GameState.Win ==false){
//key
if(Input.GetKeyDown(KeyCode.Escape) ) 
{
PauseOk = true;
audio.PlayOneShot(PauseSound);
}

//tap
int touches = Input.touchCount;
		if (touches > 0) {
		for ( int j = 0; j < touches; j++) {
		Touch touch = Input.GetTouch(j);
			 	if (RetryButton.HitTest(touch.position)) {
			 	// PauseS makes the touch sound play once per pause; GameMenu's Resume button
			 	// clears it again.
			 	if(PauseS ==false){
				audio.PlayOneShot(PauseSound);
				PauseS =true;
				}
					PauseOk = true;
				}
			}
		}
}
}
}
