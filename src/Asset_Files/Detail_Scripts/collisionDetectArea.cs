/*
 * Runs a timed scoring round and its result screen. Any object not tagged "Player" that enters
 * this trigger while time remains scores 100 points and is destroyed, and the first such hit
 * starts a count-up timer. Update turns that timer into a countdown clamped at zero and sets
 * game_state to "results_screen" once the timer passes scoreCountTime. OnGUI draws a small score
 * readout during "play" or, on the result screen, a graded score and buttons to load the next
 * scene, this scene again, or scene "0". playerInput reads currentlevel_no and game_state from
 * this component and can set timerOn and game_state.
 */
using UnityEngine;

public class collisionDetectArea : MonoBehaviour {


	public string game_state = "play";

	/// <summary>
	/// Compared as a string with the scene name, so in a scene named "15" the PLAY NEXT button is
	/// hidden.
	/// </summary>
	public string maxLevel = "15"; //use this level for last level (refering to level name loaded)number of levels PLUS ONE eg. use 6 for 5 levels
	
	public int score=0; //1x100 points per cube hit

	/// <summary>
	/// Grows only while timerOn is true and is never reset here, so a round can end only once per
	/// scene load.
	/// </summary>
	private float Timer = 0.0f;   //for count up
	/// <summary>
	/// Starts at 0 and is recomputed only in Update, so OnTriggerEnter scores nothing until Update
	/// has run once.
	/// </summary>
	float timeLeft = 0.0f; //for count down

	public bool timerOn =false;  //toggled by hit

	public float scoreCountTime = 20f;  //number of seconds until games ends

	public int currentlevel_no = 0;
	private int nextlevel_no = 0;

	public GUISkin myGUIskin;

	public Camera camera1;// refence to playerCamera
	public Camera camera2;


	//--------------------------------------
	void Start()
	{	
		// On failure TryParse leaves currentlevel_no at 0. A scene named "3" gives currentlevel_no
		// 3 and nextlevel_no 4.
		bool success = int.TryParse (Application.loadedLevelName, out currentlevel_no);

		if(success)
		{
			nextlevel_no = currentlevel_no+1;
		}else
		{
			// A scene name that is not a number makes PLAY NEXT load scene "0", the same scene
			// EXIT loads.
			nextlevel_no = 0;
		}
	}

	//--------------------------------------
	void Update()
	{
		if(timerOn==true)  //count up timer 
		{
			Timer += Time.deltaTime;  //toggled by hit
		}	 

		// With scoreCountTime 20 and Timer 5.5, timeLeft is 14.5. With Timer 21 it would be -1,
		// which is clamped to 0.
		timeLeft = scoreCountTime - Timer; //count down
		if(timeLeft < 0)
		{
			timeLeft = 0f;
		}
		
		// The test is strict and Timer never decreases, so once true this sets the state again
		// every frame.
		if(Timer > scoreCountTime )
		{
		game_state = "results_screen";
		}

 
	}
	
	//--------------------------------------
	void OnTriggerEnter(Collider other) {

		if(other.gameObject.tag != "Player") //get rid of player forces, otherwise ball disappears when entering area
		{
			// Once the countdown reaches 0, objects pass through without scoring and without being
			// destroyed.
			if(timeLeft > 0)
			{
				timerOn = true;
				score+=100;
				Destroy(other.gameObject);
			}
		}	
		
	}

	//--------------------------------------

	void OnGUI()
	{
		GUI.skin = myGUIskin;

		int TextBoxWidth = 400;
		int TextBoxHeight = 80; //53 font
		int TextLineSpace = 50;  //space between text lines
	
		int ScoreBoxWidth = 500;
		int ScoreBoxHeight = 80;

		if(game_state=="results_screen")
		{	
			GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);  //semi transparency to background

			// Application.loadedLevel is the scene's build index, so this shows that index minus
			// one, not currentlevel_no.
			GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth )/2 ), ( (Screen.height - TextBoxHeight )/2 - 2*TextLineSpace ) , TextBoxWidth, TextBoxHeight ) , ("LEVEL: "+ ( Application.loadedLevel -1 ) ) );
			
			// Messages step every 10000 points, which is 100 scored objects; 12300 shows "NICE!".
			// The bands do not overlap, so at most one label draws, and a negative score draws
			// none.
			if(score >= 00000 && score < 10000  )
			{	GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth )/2 ), ( (Screen.height - ScoreBoxHeight )/2 - TextLineSpace ) , ScoreBoxWidth, ScoreBoxHeight ) , ("SCORE: "+ score) );
			}
			if(score >= 10000 && score < 20000  )
			{	GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth )/2 ), ( (Screen.height - ScoreBoxHeight )/2 - TextLineSpace ) , ScoreBoxWidth, ScoreBoxHeight ) , ("SCORE: "+ score +" NICE!" ) );
			}
			if(score >= 20000 && score < 30000  )
			{	GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth )/2 ), ( (Screen.height - ScoreBoxHeight )/2 - TextLineSpace ) , ScoreBoxWidth, ScoreBoxHeight ) , ("SCORE: "+ score +" WAY TO GO!" ) );
			}
			if(score >= 30000 && score < 40000  )
			{	GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth )/2 ), ( (Screen.height - ScoreBoxHeight )/2 - TextLineSpace ) , ScoreBoxWidth, ScoreBoxHeight ) , ("SCORE: "+ score +" AWESOME!" ) );
			}
			if(score >= 40000 && score < 50000  )
			{	GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth )/2 ), ( (Screen.height - ScoreBoxHeight )/2 - TextLineSpace ) , ScoreBoxWidth, ScoreBoxHeight ) , ("SCORE: "+ score +" SUPERB!" ) );
			}
			if(score >= 50000 && score < 60000  )
			{	GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth )/2 ), ( (Screen.height - ScoreBoxHeight )/2 - TextLineSpace ) , ScoreBoxWidth, ScoreBoxHeight ) , ("SCORE: "+ score +" SWEET!" ) );
			}
			if(score >= 60000 && score < 70000  )
			{	GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth )/2 ), ( (Screen.height - ScoreBoxHeight )/2 - TextLineSpace ) , ScoreBoxWidth, ScoreBoxHeight ) , ("SCORE: "+ score +" EXCELLENT!" ) );
			}
			if(score >= 70000 && score < 80000  )
			{	GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth )/2 ), ( (Screen.height - ScoreBoxHeight )/2 - TextLineSpace ) , ScoreBoxWidth, ScoreBoxHeight ) , ("SCORE: "+ score +" A+ WORK!" ) );
			}
			if(score >= 80000 && score < 90000  )
			{	GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth )/2 ), ( (Screen.height - ScoreBoxHeight )/2 - TextLineSpace ) , ScoreBoxWidth, ScoreBoxHeight ) , ("SCORE: "+ score +" HIGH FIVE!" ) );
			}
			if(score >= 90000 && score < 100000  )
			{	GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth )/2 ), ( (Screen.height - ScoreBoxHeight )/2 - TextLineSpace ) , ScoreBoxWidth, ScoreBoxHeight ) , ("SCORE: "+ score +" PHENOMENAL!" ) );
			}
			if(score >= 100000  )
			{	GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth )/2 ), ( (Screen.height - ScoreBoxHeight )/2 - TextLineSpace ) , ScoreBoxWidth, ScoreBoxHeight ) , ("SCORE: "+ score  +" SPECTACULAR!" ) );
			}

			if(maxLevel !=Application.loadedLevelName) //use this level for last level, add extra to last level for easy navigation
			{							
				// Loads the next scene by its name, the number worked out in Start.
				if(GUI.Button( new Rect(((Screen.width - TextBoxWidth )/2 ), ( (Screen.height - TextBoxHeight)/2 ), TextBoxWidth, TextBoxHeight ) ,"PLAY NEXT" ) ) 

				{	Application.LoadLevel(nextlevel_no.ToString());
				}
			}

			// Reloads by build index, which starts a fresh round because this component and its
			// Timer are created again.
			if(GUI.Button( new Rect(((Screen.width  - TextBoxWidth )/2 ), ( (Screen.height - TextBoxHeight)/2 + 2*TextLineSpace ), TextBoxWidth, TextBoxHeight ) ,"RESTART" ) ) 
			
			{	Application.LoadLevel(Application.loadedLevel);
			}

			if(GUI.Button( new Rect(   Screen.width -240, Screen.height - 120, 200,80  )  ,"EXIT" ) ) 	
			{	Application.LoadLevel("0");
			}

		}
		
		if(game_state=="play")
		{
			// camera1 is the view that playerInput toggles against its aim camera, so the score
			// hides while aiming.
			if(camera1.enabled)  
			{
				// Level 1 shows no score readout; playerInput treats that level as the help-text
				// level.
				if(currentlevel_no !=1)
				{
					// The box is 300 wide and the label 400 wide, each shifted right so the text
					// sits over the box.
					GUI.Box(new Rect(( (Screen.width - TextBoxWidth+60 )/2 ), 25, TextBoxWidth-100,TextBoxHeight-20), string.Empty);  //semi transparency to background
					GUI.Label ( new Rect( ( (Screen.width - TextBoxWidth+100 )/2 ),30, TextBoxWidth, TextBoxHeight ) , ("SCORE: "+ score) );  //need extra wide box for more digits
					
				}

			}
			
		}
	}

}
