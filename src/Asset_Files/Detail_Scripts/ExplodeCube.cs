using UnityEngine;

public class ExplodeCube : MonoBehaviour
{
	public string game_state;

	public GUISkin myGUIskin;

	public Transform wreckedPrefab; 

	public bool canBreak;

	private static int cubeCount = 0;  //use static to persist through all instances

	//--------------------------------------
	public void DoWreck(Vector3 direction)
	{
		Transform wreckedTransform = (Transform)Instantiate(wreckedPrefab, transform.position, transform.rotation); //copies a set of cube prefabs eg. 20 into create separate breakable cubes 

		// Each wreck adds 8, so with the limit of 20 only three wrecks fit in one physics step: 0,
		// 8 and 16 pass, 24 stops.
		cubeCount+=8; //use 7 or 8 to find cube count for each hit

		foreach(Transform piece in wreckedTransform) //access mesh within instance now to make it move that instance only
		{
			Rigidbody r = piece.rigidbody;
			if(r!= null)
			{
				r.AddForce(direction);
			}
		}        
		Destroy(gameObject);//destroys self to enable quicker time 

	}

	//--------------------------------------
	void FixedUpdate()
	{
		// Every instance clears the shared count each physics step, so the cap applies per step,
		// not per game.
		cubeCount=0;
	}

	//--------------------------------------
	void OnCollisionEnter(Collision collision)
	{
		if(canBreak)
		{	//sum of all forces impact to object
			if(collision.impactForceSum.magnitude > 40f && cubeCount < 20)
			{
				DoWreck(collision.impactForceSum);
			}

		}
	}
}
