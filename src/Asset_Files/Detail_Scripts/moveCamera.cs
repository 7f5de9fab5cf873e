using UnityEngine;

public class moveCamera : MonoBehaviour {

	public string game_state;

	public GameObject Player;

	public GUISkin myGUIskin;

	public bool move_Camera = true;

	//------------------------------------------
	void Start ()
	{
	}
	//------------------------------------------
	void Update ()
	{
		if(move_Camera == true)
		{
		}
	}
}
