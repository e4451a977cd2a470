/*
 * Holds the level's shared static state and reacts to it each frame. Update declares a win once
 * the countdown gate is open and AiCount reaches AiTarget. It also shows the win, lose or
 * time-over screens and plays their sounds once, guarded by per-instance flags. Each ending starts
 * ShowMenuDelayed, which after 3 s sets MenuCan so GameMenu shows its buttons. A win also calls
 * LevelGo to unlock the next stage.
 */
using UnityEngine;
using System.Collections;

public class GameState : MonoBehaviour {

public static int  AiCount;
public static int  AiTarget;
public static bool Win;
public static bool  ApeDead;
public static bool  Timer;
/// <summary>
/// Boxed bool read by GameMenu through object.Equals; only true or false are stored in it here.
/// </summary>
public static object MenuCan;

public GameObject LoseScreen;
public GameObject WinScreen;
public GameObject TimeOverScreen;
public static bool Lose;
public AudioClip WinSound;
public AudioClip Win2Sound;
public AudioClip DeadSound;
public AudioClip Dead2Sound;
public bool SoundQueued;
public bool DeadSoundPlayed;
public bool TimeOverOk;
public AudioClip BoSound;
public bool SoundOk;


public void Start () {
AiCount = 0;
AiTarget =0;
Win =false;
Lose =false;
MenuCan=false;
Timer = false;
}

public void Update () {
// Both counters are reset to 0 in Start, so the equality already holds before any Eemy adds to
// AiCount. The StartCanGo2 gate from GameStart's countdown keeps Win false until then.
if(GameStart.StartCanGo2==true && AiCount==AiTarget ){
Win =true;
print ("asda");
}
if(Timer ==true)
{
TimeOverScreen.SetActiveRecursively (true);
}

// TimeOverOk makes this run once; the time-out branch does not use SoundOk.
if(Timer ==true && Win==false && TimeOverOk==false){ 
StartCoroutine(ShowMenuDelayed());
TimeOverOk=true;
audio.PlayOneShot(BoSound);
audio.PlayOneShot(DeadSound);
audio.PlayOneShot(Dead2Sound);
}

if(Win ==true && SoundOk==false){
StartCoroutine(ShowMenuDelayed());
LevelGo ();
SoundOk = true;
audio.PlayOneShot(BoSound);
audio.PlayOneShot(Win2Sound);
}

// A new Dead coroutine starts on every frame Lose stays true. DeadSoundPlayed and SoundOk inside
// it keep the sounds and the menu timer to one each. SoundOk is shared with the win branch, so a
// win that came first suppresses the second timer and BoSound.
if(Lose ==true)
{
StartCoroutine(Dead());
}
if(Win ==true)
{
WinScreen.SetActiveRecursively (true);
}
}

public IEnumerator ShowMenuDelayed(){
yield return new WaitForSeconds(1);
// Three seconds in all before MenuCan turns true.
yield return new WaitForSeconds(2);

MenuCan= true;
print ("MenuCan");
}

public IEnumerator Dead() {

if(Win==false && Timer==false && DeadSoundPlayed==false){
audio.PlayOneShot(DeadSound);
audio.PlayOneShot(Dead2Sound);
DeadSoundPlayed=true;
}
yield return new WaitForSeconds(2);
LoseScreen.SetActiveRecursively (true);
if(SoundOk==false){
StartCoroutine(ShowMenuDelayed());
SoundOk = true;
audio.PlayOneShot(BoSound);
}
}
/// <summary>
/// Unlocks the next stage: level n sets LoadStage.level(n+1)go to 1, e.g. level 7 sets level8go.
/// Level 40, or any value outside 1..39, changes nothing.
/// </summary>
public void LevelGo(){
if(Level1.level == 1 ) LoadStage.level2go =1;
if(Level1.level == 2 ) LoadStage.level3go =1;
if(Level1.level == 3 ) LoadStage.level4go =1;
if(Level1.level == 4 ) LoadStage.level5go =1;
if(Level1.level == 5 ) LoadStage.level6go = 1;
if(Level1.level == 6 ) LoadStage.level7go = 1;
if(Level1.level == 7 ) LoadStage.level8go =1;
if(Level1.level == 8 ) LoadStage.level9go =1;
if(Level1.level == 9 ) LoadStage.level10go =1;
if(Level1.level == 10 ) LoadStage.level11go = 1;
if(Level1.level == 11 ) LoadStage.level12go = 1;
if(Level1.level == 12 ) LoadStage.level13go = 1;
if(Level1.level == 13 ) LoadStage.level14go =1;
if(Level1.level == 14 ) LoadStage.level15go =1;
if(Level1.level == 15 ) LoadStage.level16go =1;
if(Level1.level == 16 ) LoadStage.level17go =1;
if(Level1.level == 17 ) LoadStage.level18go = 1;
if(Level1.level == 18 ) LoadStage.level19go = 1;
if(Level1.level == 19 ) LoadStage.level20go = 1;
if(Level1.level == 20 ) LoadStage.level21go = 1;
if(Level1.level == 21 ) LoadStage.level22go = 1;
if(Level1.level == 22 ) LoadStage.level23go = 1;
if(Level1.level == 23 ) LoadStage.level24go = 1;
if(Level1.level == 24 ) LoadStage.level25go =1;
if(Level1.level == 25 ) LoadStage.level26go =1;
if(Level1.level == 26 ) LoadStage.level27go = 1;
if(Level1.level == 27 ) LoadStage.level28go = 1;
if(Level1.level == 28 ) LoadStage.level29go = 1;
if(Level1.level == 29 ) LoadStage.level30go = 1;
if(Level1.level == 30 ) LoadStage.level31go = 1;
if(Level1.level == 31 ) LoadStage.level32go = 1;
if(Level1.level == 32 ) LoadStage.level33go = 1;
if(Level1.level == 33 ) LoadStage.level34go = 1;
if(Level1.level == 34 ) LoadStage.level35go = 1;
if(Level1.level == 35 ) LoadStage.level36go = 1;
if(Level1.level == 36 ) LoadStage.level37go = 1;
if(Level1.level == 37 ) LoadStage.level38go = 1;
if(Level1.level == 38 ) LoadStage.level39go = 1;
if(Level1.level == 39 ) LoadStage.level40go = 1;
}
}
