/*
 * Adds one to GameState.AiCount on each instance's first Update.
 */
using UnityEngine;


public class Eemy : MonoBehaviour {

public bool Activated;

public void Start () {
Activated = false;
}


public void Update () {
if(!Activated){
GameState.AiCount +=1;
Activated =true;
}
}
}
