using UnityEngine;

public class Menu1 : MonoBehaviour {

// The level the player is on; a new game is on level 1.
public static int levelgo = 1;
}
