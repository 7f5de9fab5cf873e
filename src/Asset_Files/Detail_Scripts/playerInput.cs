/*
 * Controls the player ball. Start turns on camera1 as the play view, turns off camera2 as the aim
 * view, records the start position and spawns the aim cursor. In aim view the OnGUI sliders set
 * xForce and yForce, and Update turns them into the cursor's rotation. Back in camera1, the right
 * mouse button launches the ball and removes the cursor, and the left button jumps while the
 * cursor still exists. Update also reads collisionDetectArea on hitTriggerArea for the level and
 * result state, and reloads or moves to another scene if the ball strays more than 500 units
 * without hitting a cube.
 */
using UnityEngine;

public class playerInput : MonoBehaviour  
{
	public string game_state;
	public float speedMultiplayer = 100f;
	public float shootMultiplayer = 100f;
	public float jumpMultiplayer = 100f;   //use y to jump

	public float SlowMotiontimeScale  = 0.1f; //clamped 0 to 1

	public Transform cursorTemplate;
	private Vector3 startPos;

	public bool jumpActive = true;

	public int score;

	public GameObject hitTriggerArea;
	/// <summary>
	/// Set by OnCollisionEnter on contact with an ExplodeCube and never cleared here.
	/// </summary>
	private bool hitOccured;
	public bool shotsfired;
	public bool jumpdone;

	public bool helptext;
	public int currentlevel_no;

	private bool aimtried;

	public Camera camera1;// refence to playerCamera
	public Camera camera2;
	
	//--------------------------------------
	void  Start () {

		game_state = "play";

		Screen.orientation = ScreenOrientation.LandscapeLeft;

		camera1.enabled = true;
		camera2.enabled = false;

		startPos = transform.position;
		cursor = Instantiate(cursorTemplate) as Transform;

	}

	private float xForce =0;
	private float yForce =0;

	private Transform cursor;
	public GUISkin myGUIskin;

	//--------------------------------------
	void  Update () 
	{
		collisionDetectArea area_check  = hitTriggerArea.GetComponent<collisionDetectArea>();
		if(area_check != null)
		{
			currentlevel_no = area_check.currentlevel_no;

			if(area_check.currentlevel_no == 1)
			{
				helptext =true;
			}
			// The result screen clears helptext, so the distance checks below take the reload
			// path.
			if(area_check.game_state == "results_screen")
			{
				helptext = false;
			}

		}


		//move too far away - reset level
		if(Vector3.Distance(startPos, transform.position) > 500  && hitOccured == false && helptext == false)
		{
			// A ball 600 units out with no hit and no help text reloads the same scene.
			Application.LoadLevel(Application.loadedLevel);
		}
		if(Vector3.Distance(startPos, transform.position) > 500  && hitOccured == false && helptext == true)
		{
			// On the help-text level, straying with no hit goes to scene "2", the same scene the
			// how-to-play SKIP button loads.
			Application.LoadLevel("2");
		}else if(Vector3.Distance(startPos, transform.position) >500  && hitOccured == true && helptext == false)
		{
			if(area_check != null)
			{
				area_check.timerOn = true;
			}
		}

		//		update looking arrow 
		Quaternion thisRotation = Quaternion.AngleAxis(xForce,Vector3.up);
		// Turns around the up axis, then around the right axis, in degrees; each slider runs from
		// -40 to 40.
		Quaternion otherRotation = Quaternion.AngleAxis(yForce,Vector3.right);

		Quaternion finalRotation = thisRotation * otherRotation;

		// Becomes null after the shot destroys the cursor, which also stops the jump below.
		if(cursor != null)
		{
			cursor.position = transform.position;
			cursor.rotation = finalRotation;    //rotates whole system..cool			
		}


		//B shoot in GUI viewing mode - shoot where p is looking		
		
		if(camera1.enabled == true)
		{

			if(cursor != null && Input.GetKeyDown(KeyCode.Mouse1))
			{
				// The negative multiplier sends the ball opposite the cursor's forward axis.
				// Scaling by Time.deltaTime makes the impulse depend on frame time: 100 × 0.016
				// gives about 1.6.
				Vector3 dirForce = cursor.forward * -shootMultiplayer; 
				rigidbody.AddForce(dirForce * Time.deltaTime, ForceMode.Impulse);
				Destroy(cursor.gameObject);
				shotsfired = true;
			}

			// After a shot and a cube hit, a left click ends the round at once. The jump check
			// also uses this click but needs the cursor, which the shot has already destroyed.
			if(Input.GetKeyDown(KeyCode.Mouse0) && shotsfired == true && hitOccured ==true) //release to exit...
			{
				if(area_check != null)
				{
					area_check.game_state = "results_screen";
				}
			}

			//C jump in button - jump straight up
			if(cursor != null && Input.GetKeyDown(KeyCode.Mouse0)&& jumpActive == true)
			{
				Vector3 movement  = new Vector3(0, 1 * jumpMultiplayer,0);
				// Uses the default ForceMode.Force, scaled by frame time like the shot.
				rigidbody.AddForce(movement * Time.deltaTime);
				jumpdone = true;
			}
		}
		

		
	}
	
	//--------------------------------------
	void OnCollisionEnter(Collision collision) 
	{
		// The implicit Unity object-to-bool check is true only when the collider has an
		// ExplodeCube.
		if(collision.collider.GetComponent<ExplodeCube>())
		{hitOccured = true;}
	}



	//--------------------------------------
	void OnGUI()
	{
		GUI.skin = myGUIskin;

		if(game_state=="play" && camera2.enabled == true)
		{	
			GUI.Box( new Rect( ( (Screen.width - 210 ) ), ( (Screen.height - 240)/2 ), 200,240 ), "SHOOT ANGLE" );

			//X vertical slider
			GUILayout.BeginArea (new Rect ( ( (Screen.width - 210 ) ), ( (Screen.height - 60)/2 - 40), 200,60));
			xForce = GUILayout.HorizontalSlider(xForce, -40.0f ,40.0f ,GUILayout.Height(60));
			GUILayout.EndArea();

			//Y horizontal slider
			GUILayout.BeginArea (new Rect( ( (Screen.width - 210 ) ), ( (Screen.height - 60)/2 +55), 200,60));
			yForce = GUILayout.HorizontalSlider(yForce, -40.0f , 40.0f , GUILayout.Height(60));
			GUILayout.EndArea();
			
			//if slider is being used - stop jump action trigger
			if(GUI.changed) 
			{
				jumpActive = false; //jump in button C disabled (used to jump)	
			}else {jumpActive = true;}

			//display values
			GUI.Label(new Rect( ( (Screen.width - 185 ) ), ( (Screen.height - 60)/2 -10 ), 200, 60),"X = " + xForce.ToString("0.0"));
			GUI.Label(new Rect( ( (Screen.width - 185 ) ), ( (Screen.height - 60)/2 +85 ), 200, 60),"Y = " + yForce.ToString("0.0"));
			
			// The arrow button or Escape leaves aim view.
			if (GUI.Button(new Rect( ((Screen.width - 160) ), 10, 150,100), "->") || Input.GetKeyDown (KeyCode.Escape) ) 
			{
				camera1.enabled =!camera1.enabled;
				camera2.enabled =!camera2.enabled;
			}
			
		}

		// The aim button shows only before the shot, and never while help text is on.
		if(game_state=="play" && camera1.enabled == true && shotsfired == false && helptext == false)
		{			
			if(currentlevel_no == 2)
			{
				// On level 2 the "AIM MODE:" hint stays until aim view has been opened once.
				if(aimtried == false)
				{
					GUI.Label ( new Rect( ( (Screen.width - 400) ), (30), 400, 60 ) , ("AIM MODE:") );
				}

				if (GUI.Button(new Rect( ((Screen.width - 160) ), 10, 150,100), "[+]")) 
				{
					camera1.enabled =!camera1.enabled;
					camera2.enabled =!camera2.enabled;
					aimtried = true;
				}
			}else{
				if (GUI.Button(new Rect( ((Screen.width - 160) ), 10, 150,100), "[+]")) 
				{
					camera1.enabled =!camera1.enabled;
					camera2.enabled =!camera2.enabled;
				}
			}
		}

	}

}
