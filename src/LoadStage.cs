/*
 * Holds one public static unlock flag for each of levels 2 to 40, thirty-nine in all, with none
 * for level 1. The tests zero every one by reflection before each run, read level2go and level3go
 * after wins, and expect a win on level 40 to leave all of them at 0.
 */
using UnityEngine;

public class LoadStage : MonoBehaviour {

// 1 once the level is unlocked.
public static int level2go;
public static int level3go;
public static int level4go;
public static int level5go;
public static int level6go;
public static int level7go;
public static int level8go;
public static int level9go;
public static int level10go;
public static int level11go;
public static int level12go;
public static int level13go;
public static int level14go;
public static int level15go;
public static int level16go;
public static int level17go;
public static int level18go;
public static int level19go;
public static int level20go;
public static int level21go;
public static int level22go;
public static int level23go;
public static int level24go;
public static int level25go;
public static int level26go;
public static int level27go;
public static int level28go;
public static int level29go;
public static int level30go;
public static int level31go;
public static int level32go;
public static int level33go;
public static int level34go;
public static int level35go;
public static int level36go;
public static int level37go;
public static int level38go;
public static int level39go;
public static int level40go;
}
