using UnityEngine;

public class Level1 : MonoBehaviour {

// The level being played is the one the player is on.
public static int level { get { return Menu1.levelgo; } }
}
