/*
 * Shows the how-to-play screen. On each GUI pass it reads the playerInput component on Player and
 * swaps each instruction for a "DONE!" line once jumpdone or shotsfired is set. SKIP loads scene
 * "2" and Escape loads scene "0".
 */
using UnityEngine;

public class howtoplayMenu : MonoBehaviour {
	
	public string game_state = "howtoplay_menu";	
	public GUISkin myGUIskin;

	public GameObject Player;

	//--------------------------------------------------
	void Start()
	{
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

		GUI.Label ( new Rect( ( (Screen.width  - 280 )/2 ), 20 , 280, 60 ) , ("HOW TO PLAY:") );

		// Looked up on every GUI pass. If Player has no playerInput, the instructions are skipped
		// but SKIP and Escape still work.
		playerInput player_input = Player.GetComponent<playerInput>();	
		if(player_input != null)
		{
			if(player_input.jumpdone == false)
			{
				GUI.Label ( new Rect( ( (Screen.width  - 550 )/2 ), 150 , 550, 60 ) , ("TAP ONE FINGER TO BOUNCE") );
			}else if(player_input.jumpdone == true)				
			{
				// The wider 750 rect, centred the same way, fits the longer "DONE!" text.
				GUI.Label ( new Rect( ( (Screen.width  - 750 )/2 ), 150 , 750, 60 ) , ("TAP ONE FINGER TO BOUNCE - DONE!") );
			}

			if(player_input.shotsfired == false)
			{
				GUI.Label ( new Rect( ( (Screen.width  - 550 )/2 ), 210 , 550, 60 ) , ("TAP TWO FINGERS TO SHOOT") );
			}else if(player_input.shotsfired == true)				
			{
				GUI.Label ( new Rect( ( (Screen.width  - 750 )/2 ), 210 , 750, 60 ) , ("TAP TWO FINGERS TO SHOOT - DONE!") );
			}
		}






		if(GUI.Button( new Rect(  Screen.width -240, Screen.height - 120, 200,80  )  ,"SKIP" ) ) 
		{
			Application.LoadLevel("2");
		}		
		
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			game_state = "main_menu";
			Application.LoadLevel("0");
		}

	}
}
