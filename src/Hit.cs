/*
 * Tracks whether a touch is held on getGUI. A touch that begins inside its screen rect sets the
 * static FireOk, a touch that begins outside clears it, and any ending touch clears it. With
 * several touches, the last one in the array decides.
 */
using UnityEngine;

public class Hit : MonoBehaviour {

public GUITexture getGUI ;
public static bool FireOk;

public void Awake(){
Input.multiTouchEnabled = true;
}

public void Start () {
FireOk =false;
}

public void Update () {
		foreach (Touch touch in Input.touches) {
            if (touch.phase == TouchPhase.Began) { 
            if (getGUI.GetScreenRect().Contains (touch.position))
            	 FireOk= true;
                else
                 FireOk= false;
                }
          }
		// This loop runs after the Began loop, so a touch that ends in the same frame wins and
		// leaves FireOk false.
		foreach (Touch touch in Input.touches) {
             if (touch.phase == TouchPhase.Ended) {
      		if (getGUI.GetScreenRect().Contains (touch.position))
            	 FireOk= false;
                else
                 FireOk= false;
                }
          }
		}
}
