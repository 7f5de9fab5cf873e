// The levels "0" to "15" as the Inspector would set them up: each object with its script fields wired.
using UnityEngine;

public static class Levels
{
	//--------------------------------------
	public static void Build(string name)
	{
		if(name == "0")
		{
			new GameObject().AddComponent<mainMenu>().bgImage = new Texture(); //blank placeholder
			return;
		}

		Camera camera1 = new GameObject().AddComponent<Camera>(); //player camera
		Camera camera2 = new GameObject().AddComponent<Camera>(); //aim camera
		camera1.transform.position = new Vector3(0, 3, 10);

		GameObject area = Body(new Vector3(0, 0, -40), 5f); //scoring area ahead of the ball
		area.GetComponent<Collider>().isTrigger = true;
		collisionDetectArea area_check = area.AddComponent<collisionDetectArea>();
		area_check.camera1 = camera1;
		area_check.camera2 = camera2;

		GameObject ball = Body(new Vector3(0, 0, 0), 1f);
		ball.tag = "Player";
		ball.AddComponent<Rigidbody>();
		playerInput player_input = ball.AddComponent<playerInput>();
		player_input.cursorTemplate = Prefab(new GameObject()); //aiming arrow
		player_input.hitTriggerArea = area;
		player_input.camera1 = camera1;
		player_input.camera2 = camera2;
		// With a step of 0.02 seconds this is 5000; it follows Time.deltaTime if the step changes.
		player_input.shootMultiplayer = 100f / Time.deltaTime; //shot leaves at 100 units a second
		camera1.gameObject.AddComponent<moveCamera>().Player = ball;

		if(name == "1")
		{
			new GameObject().AddComponent<howtoplayMenu>().Player = ball;
			return;
		}

		Transform wreck = Prefab(new GameObject()); //8 pieces
		for(int i = 0; i < 8; i++)
		{
			// The bits of i pick each corner of a 2×2×2 block at ±0.25, e.g. i = 5 gives (0.25,
			// -0.25, 0.25).
			GameObject piece = Body(new Vector3(i % 2 * 0.5f - 0.25f, i / 2 % 2 * 0.5f - 0.25f, i / 4 * 0.5f - 0.25f), 0.25f);
			piece.AddComponent<Rigidbody>();
			// Parenting takes the piece out of the scene's roots, so the pieces live only under
			// the prefab.
			piece.transform.parent = wreck;
		}
		for(int i = 0; i < 3; i++) //a row of cubes on the line from the ball to the area
		{
			// The cubes sit at z -20, -25 and -30, between the ball at 0 and the area at -40.
			ExplodeCube cube = Body(new Vector3(0, 0, -20 - 5 * i), 1f).AddComponent<ExplodeCube>();
			cube.canBreak = true;
			cube.wreckedPrefab = wreck;
		}
	}

	//--------------------------------------
	static GameObject Body(Vector3 position, float radius)
	{
		GameObject g = new GameObject();
		g.transform.position = position;
		g.AddComponent<Collider>().radius = radius;
		return g;
	}

	static Transform Prefab(GameObject g) //kept out of the scene until Instantiate copies it in
	{
		Engine.roots.Remove(g.transform);
		return g.transform;
	}
}
