using UnityEngine;

public class Fade : MonoBehaviour {

	public Texture2D fadeOutTexture; // The texture that will overlay the screen. This can be a black image or a loading graphic.
	public float fadeSpeed = 0.3f; // The speed of the transition
	public int drawDepth = -1000; // The texture's order in the draw hierarchy, a low number means it renders on top.

	private float alpha = 1f; // The texture's alpha value between 0 and 1
	private int fadeDir = -1; // The direction of the fade: in = -1 or out = 1.
	
	/// <summary>
	/// With fadeSpeed 0.3 a full fade from 1 to 0 takes about 3.3 seconds. The step runs on every
	/// OnGUI call, and OnGUI can fire several times in one frame, so the fade may go faster than
	/// that.
	/// </summary>
	public void OnGUI(){
		alpha += fadeDir*fadeSpeed*Time.deltaTime; // Conduct the fade using a float.
		alpha = Mathf.Clamp01(alpha); // Force (clamp) the number between 0 and 1 because GUI.color uses a alpha value between 0 and 1.
		
		Color color = GUI.color;
		color.a = alpha; // Set the alpha value.
		GUI.color = color;
		
		// This must be set on each OnGUI call for the overlay to stay above the other GUI scripts.
		GUI.depth = drawDepth; // Make sure that that texture renders on top by making it's depth a very low number. 
		
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), fadeOutTexture); // Draw the texture to render to the entire screen.
	}
	
	public void fadeIn(){ // Fade in to show the game.
		fadeDir = -1; //  fade in
	}
	
	public void fadeOut(){ // Fade out to the overlay texture.
		fadeDir = 1; //  fade out
	}
	
	public void Start(){ // On startup,
		alpha = 1; //  Make screen completely black.
		fadeIn(); //  Then fade in to show game.
	}
}
