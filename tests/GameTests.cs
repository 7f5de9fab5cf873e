/*
 * Drives the game through Program's text commands and checks the screen line each command returns,
 * or the components found in the scene. Every case first calls Program.Start, so no state from the
 * last case is left over. Level then sets a pending level, and "wait 0.04" runs two frames: the
 * first frame builds the level and the second draws its GUI. Do runs its lines in order and
 * returns only the last screen line.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] //the engine's state is static

public class GameTests
{
	static string Do(params string[] lines)
	{
		string screen = null;
		foreach(string line in lines) screen = Program.Command(line);
		return screen;
	}

	static string Level(string name)
	{
		Program.Start();
		Application.LoadLevel(name);
		return Do("wait 0.04");
	}

	static T[] All<T>() where T : Component
	{
		// The != null here is Object's operator, so a component that is not on an object also
		// drops out.
		return Engine.All().Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
	}

	//--------------------------------------
	[Fact]
	public void MainMenuStartsAsksBeforeQuittingAndGoesBack()
	{
		string menu = Program.Start();
		Assert.Equal("level 0: ARE YOU SURE YOU WANT TO QUIT? | [YES] | [NO]", Do("click QUIT"));
		Assert.Equal(menu, Do("click NO"));
		Assert.Equal(menu, Do("click QUIT", "key Escape"));
		Assert.False(Engine.quit);
		Assert.Equal("level 0: THANKS FOR PLAYING! | EXITING...", Do("click QUIT", "click YES"));
		Assert.True(Engine.quit);
		Program.Start();
		Assert.StartsWith("level 1: HOW TO PLAY: |", Do("click START"));
	}

	[Fact]
	public void HowToPlayMarksBounceAndShotDoneAndLeads()
	{
		Level("1");
		Assert.Contains("TAP ONE FINGER TO BOUNCE - DONE! | TAP TWO FINGERS TO SHOOT |", Do("key Mouse0"));
		Assert.Contains("TAP TWO FINGERS TO SHOOT - DONE!", Do("key Mouse1"));
		Assert.StartsWith("level 1:", Do("wait 4.9"));
		Assert.StartsWith("level 2:", Do("wait 0.2")); //the shot ball, 500 away
		Level("1");
		Assert.StartsWith("level 2:", Do("click SKIP"));
		Level("1");
		Assert.StartsWith("level 0:", Do("key Escape"));
	}

	[Fact]
	public void AimModeSlidersTurnTheArrowAndSoTheShot()
	{
		// Level 1 builds the same ball as level 2 but no aim button.
		Assert.DoesNotContain("[+]", Level("1"));
		Assert.Equal("level 2: SCORE: 0 | AIM MODE: | [[+]]", Level("2"));
		Assert.Equal("level 2: SHOOT ANGLE | X = 0.0 | Y = 0.0 | [->]", Do("click [+]"));
		// Sliders are numbered in the order they are drawn. Y = -40.0 shows that -90 was clamped
		// to the slider's lower bound.
		Assert.Equal("level 2: SHOOT ANGLE | X = 25.0 | Y = -40.0 | [->]", Do("slide 1 25", "slide 2 -90"));
		Assert.Equal("level 2: SCORE: 0 | [[+]]", Do("click ->")); //no hint once tried
		Assert.Contains("SHOOT ANGLE", Do("click [+]"));
		Assert.Equal("level 2: SCORE: 0 | [[+]]", Do("key Escape"));
		Assert.Equal("level 2: SCORE: 0", Do("key Mouse1"));
		// The speed is 100. The y part is -100·sin40 ≈ -64.28, and the level part, 100·cos40 ≈
		// 76.60, is split by 25°: x ≈ -76.60·sin25 ≈ -32.37 and z ≈ -76.60·cos25 ≈ -69.43.
		Vector3 v = All<playerInput>()[0].rigidbody.velocity; //against the arrow's forward
		Assert.Equal(-32.37f, v.x, 0.01f);
		Assert.Equal(-64.28f, v.y, 0.01f);
		Assert.Equal(-69.43f, v.z, 0.01f);
	}

	[Fact]
	public void BounceThenAShotThatMissesRestartsTheLevel()
	{
		Level("3");
		Rigidbody ball = All<playerInput>()[0].rigidbody;
		Do("key Mouse0");
		float up = ball.velocity.y;
		Assert.True(up > 0);
		Do("click [+]", "slide 1 40", "click ->", "key Mouse1", "key Mouse0");
		Assert.Equal(up, ball.velocity.y); //the arrow is gone: no more bounce
		Assert.Equal(100f, ball.velocity.magnitude, 0.01f);
		// The restart comes between 4.9 and 5.1 seconds after the shot. The rebuilt level shows
		// its aim button again.
		Assert.Equal("level 3: SCORE: 0", Do("wait 4.9"));
		Assert.Equal("level 3: SCORE: 0 | [[+]]", Do("wait 0.2"));
	}

	[Fact]
	public void StraightShotWrecksTheCubesAndThePiecesScoreUntilTheCountdownEnds()
	{
		Level("2");
		Do("key Mouse1", "wait 1");
		Assert.Empty(All<ExplodeCube>());
		collisionDetectArea area = All<collisionDetectArea>()[0];
		Assert.False(area.timerOn);
		while(!area.timerOn) Do("wait 0.02"); //the first pieces enter
		Assert.Equal("level 2: SCORE: 2400", Do("wait 19.9"));
		Assert.Equal("level 2: LEVEL: 1 | SCORE: 2400 | [PLAY NEXT] | [RESTART] | [EXIT]", Do("wait 0.2"));
		// All<Rigidbody> finds one body per object, so the pieces must have left the scene.
		Assert.Single(All<Rigidbody>()); //every piece is gone, the ball stays
	}

	[Fact]
	public void CubeBreaksOnlyAbove40WhenItCanAndAtMost20PiecesAStep()
	{
		Level("2");
		// The ball moves at exactly 40 here, and no cube breaks.
		All<playerInput>()[0].rigidbody.velocity = new Vector3(0, 0, -40);
		Do("wait 1");
		Assert.Equal(3, All<ExplodeCube>().Length);

		Level("2");
		ExplodeCube[] cubes = All<ExplodeCube>();
		cubes[0].canBreak = false;
		Do("key Mouse1", "wait 1");
		// A cube converts to true while it still exists. Only the cube that cannot break survives
		// the shot.
		Assert.Equal(new[] { true, false, false }, cubes.Select(c => (bool)c));

		Level("2");
		Object.Instantiate(All<ExplodeCube>()[0].transform); //a fourth cube
		// With all four cubes on one spot, the ball overlaps every one of them in the same physics
		// step.
		foreach(ExplodeCube c in All<ExplodeCube>()) c.transform.position = new Vector3(0, 0, -20);
		Do("key Mouse1", "wait 1");
		Assert.Single(All<ExplodeCube>()); //the fourth cube in the same step stays whole
	}

	[Fact]
	public void AreaScoresNeitherTheBallNorPiecesAfterTimeIsUp()
	{
		Level("1");
		Do("key Mouse1", "wait 1");
		collisionDetectArea area = All<collisionDetectArea>()[0];
		Assert.Equal(0, area.score);
		Assert.False(area.timerOn);

		Level("2");
		All<collisionDetectArea>()[0].scoreCountTime = 0;
		Assert.Equal("level 2: SCORE: 0", Do("key Mouse1", "wait 4"));
		// 25 is the ball plus three cubes of 8 pieces each. None of the pieces scored or was
		// removed.
		Assert.Equal(25, All<Rigidbody>().Length);
	}

	[Fact]
	public void ResultsAfterAHitLeadToTheNextLevelTheSameOrTheMenu()
	{
		foreach(string[] choice in new[] { new[] { "PLAY NEXT", "level 3:" }, new[] { "RESTART", "level 2: SCORE: 0" }, new[] { "EXIT", "level 0:" } })
		{
			Level("2");
			// After the shot, Mouse0 leaves the screen line unchanged, and on the results screen
			// it does not skip the buttons.
			Assert.Equal("level 2: SCORE: 0", Do("key Mouse1", "key Mouse0"));
			Assert.StartsWith("level 2: LEVEL: 1 | SCORE: 0 |", Do("wait 1", "key Mouse0"));
			Assert.StartsWith(choice[1], Do("click " + choice[0]));
		}
	}

	[Fact]
	public void ResultsRateTheScoreAndTheLastLevelHasNoPlayNext()
	{
		string[] words = { "", " NICE!", " WAY TO GO!", " AWESOME!", " SUPERB!", " SWEET!", " EXCELLENT!", " A+ WORK!", " HIGH FIVE!", " PHENOMENAL!", " SPECTACULAR!" };
		Level("15");
		collisionDetectArea area = All<collisionDetectArea>()[0];
		// Setting the state directly shows the results without a shot. Level 15 reports itself as
		// level 14 and offers no PLAY NEXT.
		area.game_state = "results_screen";
		for(int i = 0; i < words.Length; i++)
		{
			// The score steps by 10000, so i = 3 gives 30000 and the rating " AWESOME!".
			area.score = i * 10000;
			Assert.StartsWith("level 15: LEVEL: 14 | SCORE: " + area.score + words[i] + " | [RESTART] | [EXIT]", Do("wait 0.02"));
		}
	}

	[Fact]
	public void PlayerCameraKeepsItsOffsetFromTheBall()
	{
		Level("2");
		moveCamera cam = All<moveCamera>()[0];
		Transform ball = cam.Player.transform;
		Vector3 offset = cam.transform.position - ball.position;
		Do("key Mouse1", "wait 1");
		// One second at 100 units a second takes the ball past z = -90.
		Assert.True(ball.position.z < -90);
		Assert.Equal(0f, Vector3.Distance(offset, cam.transform.position - ball.position), 0.001f);
		// With move_Camera off, the camera stops following and keeps its last position.
		cam.move_Camera = false;
		Vector3 stays = cam.transform.position;
		Do("wait 1");
		Assert.Equal(stays, cam.transform.position);
	}
}
