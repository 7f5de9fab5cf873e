/*
 * Draws a menu whose screen is picked by game_state. "main_menu" shows the title with START and
 * QUIT, "check" asks to confirm quitting, and "quit" shows a farewell. The three blocks are tested
 * in order within one OnGUI pass, so a button that moves the state forward, such as QUIT to
 * "check", makes the next block draw in that same pass.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour {

	public string game_state = "main_menu";

	public Texture bgImage;

	public GUISkin myGUIskin;

	//--------------------------------------------------
	void Start()
	{
		// Resets the state set in the inspector, so the scene always opens on the main menu.
		game_state = "main_menu";
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
	//--------------------------------------------------
	void Update()
	{
	}
	
	//---------------------------------------
	void OnGUI()
	{

		GUI.skin = myGUIskin;

		int TextBoxWidth = 400;
		int TextBoxHeight = 100; //53 font
		int TextLineSpace = 50;  //space between text lines

		if(game_state=="main_menu")
		{
			GUI.DrawTexture (new Rect (0,0, Screen.width, Screen.height), bgImage, ScaleMode.StretchToFill, true , 10f );		//wont draw background if used in GUI Window
			GUI.Label ( new Rect( 0, 0 , 200, 60 ) , ("v.1.1") );
			GUI.Label ( new Rect( ( (Screen.width  - 550 )/2 - 200), ( (Screen.height - 60)/2 - 200 ) , 550, 60 ) , (" W R E C K I N G   B A L L ") );
			GUI.Label ( new Rect( ( (Screen.width  - 550 )/2 - 200), ( (Screen.height - 60)/2 - 175 ) , 550, 60 ) , ("-----------------------------") );

			// START loads the scene named "1".
			if(GUI.Button( new Rect( ( (Screen.width - TextBoxWidth)/2 ), ( (Screen.height - TextBoxHeight)/2 ), TextBoxWidth,TextBoxHeight )  ,"START" ) ) 
			{	Application.LoadLevel("1");
			}
		
				if(GUI.Button( new Rect(  Screen.width -240, Screen.height - 120, 200,80  )  ,"QUIT" ) ) 
				{	game_state = "check";
				}

		}

		if(game_state=="check")
		{
			GUI.DrawTexture (new Rect (0,0, Screen.width, Screen.height), bgImage, ScaleMode.StretchToFill, true , 10f );		//wont draw background if used in GUI Window	
			GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);  //semi transparency to background

			GUI.Label ( new Rect( ( (Screen.width  - 680 )/2 ), ( (Screen.height - 60)/3 ) , 680, 60 ) , ("ARE YOU SURE YOU WANT TO QUIT?") );
			
			
			// The two 200-wide buttons are centred and then moved 180 left or right. The state
			// becomes "quit" before Application.Quit, so the farewell can draw; in the editor
			// Application.Quit does nothing and the farewell stays on screen.
			if(GUI.Button( new Rect( ( ( (Screen.width - 200)/2 ) -180), ( (Screen.height - TextBoxHeight)/2 +2*TextLineSpace), 200, 100 ) ,"YES" ) ) 
			{	game_state = "quit";
				Application.Quit();
			}
			
			if(GUI.Button( new Rect( ( ( (Screen.width - 200)/2 ) +180), ( (Screen.height - TextBoxHeight)/2 +2*TextLineSpace), 200, 100 ) ,"NO" ) ) 
			{	game_state = "main_menu";
			}

			// Escape backs out of the confirmation just as NO does.
			if (Input.GetKeyDown(KeyCode.Escape)) 
			{
				game_state = "main_menu";
			}
			

		}
		
		if(game_state=="quit")
		{
			GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);  //semi transparency to background

			GUI.Label ( new Rect( ( (Screen.width - 500)/2 ), ( (Screen.height - 80)/2  ), 500, 80 ) , ("THANKS FOR PLAYING!") );
			GUI.Label ( new Rect( ( (Screen.width - 500)/2 ), ( (Screen.height - 80 +100)/2 ), 500, 80 ) , ("EXITING...") );
		}


	}
}
