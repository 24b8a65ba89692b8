/*
 * Draws an immediate-mode main menu laid out in a fixed 1024x768 space and scaled to the real
 * screen, with a volume toggle, a play button, a more button and a quit confirmation dialog.
 * Pressing Escape in Update sets GuiOn, and OnGUI reads it each frame. While GuiOn is set, the
 * play and more buttons are hidden, the volume button stops flipping vol, and the Yes/No dialog is
 * drawn. No clears GuiOn and Yes quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	/// <summary>
	/// Static, so the volume choice outlives this component and carries across scene loads for the
	/// rest of the session.
	/// </summary>
	public static bool vol = true;
	private Vector3 scale;
	private GUISkin skin;
	public GUIStyle btnstyle;
	public GUIStyle stylebackGround;
	public GUIStyle btnstylePlay;
	public GUIStyle btnstyleMore;
	public GUIStyle btnstyleExit;
	/// <summary>
	/// Every Rect in OnGUI is given in this 1024x768 space, not in screen pixels.
	/// </summary>
	private float originalWidth = 1024; // define here the original resolution
	private float originalHeight = 768;
	public Texture volumeOn;
	public Texture volumeOff;
	private Texture volume;

	private bool GuiOn;
	public GUIStyle AlertBackGroundTexture;
	public GUIStyle AlertTextTexture;
	public GUIStyle AlertYesTexture;
	public GUIStyle AlertNoTexture;


	// Use this for initialization
	void Start () {
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			AMusicManagers.playButtonSound();
			GuiOn = true;
		}
}

	void OnGUI () {
		// Screen.width is an int but originalWidth is a float, so this is float division. Example:
		// a 2048x1536 screen gives scale (2, 2, 1), so the play button at x=800 is drawn at pixel
		// 1600.
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // calculate vert scale
		scale.z = 1;
		// The saved matrix is put back at the end of OnGUI so that other GUI code is not drawn
		// with this scale.
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.Box(new Rect(0,0,originalWidth,originalHeight),string.Empty,stylebackGround);

		if(vol){

			volume = volumeOn;

		}else{

			volume = volumeOff;

		}

		// The button sits at y = 768 - 110 = 658 in layout space. It still sends setVolume while
		// the dialog is open, but vol only flips when the dialog is closed.
		if(GUI.Button(new Rect(25, originalHeight-110, 64, 64), volume,btnstyle)){

			if(!GuiOn){

				vol=!vol;

			}
			// This needs a GameObject named "Music" with an AMusicManagers component. Find returns
			// null otherwise, and the call then throws.
			GameObject.Find("Music").GetComponent("AMusicManagers").SendMessage("setVolume");
		}

		if(!GuiOn){

		if(GUI.Button(new Rect(800, 600, 200, 200), string.Empty,btnstylePlay)){

				
				AMusicManagers.playButtonSound ();
			Application.LoadLevel("LevelSelection");
		}
			if(GUI.Button(new Rect(originalWidth-250, originalHeight/2+130, 283, 55), string.Empty,btnstyleMore)){
				
				AMusicManagers.playButtonSound ();
				Application.OpenURL("https://play.google.com/store/apps/developer?id=");
			}
				
		}

		if(GuiOn){

			GUI.Box(new Rect(originalWidth/2 -265, 200, 557, 370), string.Empty, AlertBackGroundTexture);
			GUI.Box(new Rect(originalWidth/2-225, 290, 470, 50),string.Empty, AlertTextTexture);
			if(GUI.Button(new Rect(originalWidth/2-150, 430, 88, 50),string.Empty,AlertYesTexture)){

				AMusicManagers.playButtonSound ();

				Application.Quit();
 
			}
			// The x position works out to 512 - 230 + 310 = 592, to the right of the Yes button at
			// 362.
			if(GUI.Button(new Rect(( originalWidth/2-230+310), 430, 88, 50),string.Empty,AlertNoTexture)){

				AMusicManagers.playButtonSound ();
				GuiOn=false;
				
			}

		}
		GUI.matrix = svMat; // restore matrix
	}
	
}
