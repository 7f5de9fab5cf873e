/*
 * Keeps the camera at the offset from Player that both had at Start. Setting move_Camera to false
 * freezes the camera where it is.
 */
using UnityEngine;

public class moveCamera : MonoBehaviour {

	public string game_state;

	public GameObject Player;

	public GUISkin myGUIskin;

	public bool move_Camera = true;

	private Vector3 offset;

	//------------------------------------------
	void Start ()
	{
		offset = transform.position - Player.transform.position;
	}
	//------------------------------------------
	void Update ()
	{
		if(move_Camera == true)
		{
			transform.position = Player.transform.position + offset;
		}
	}
}
