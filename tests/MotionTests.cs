/*
 * Checks zombie motion and the geometry it relies on. It covers landing and walking in a started
 * game, the velocity rules of ZombieMotorMoving, rays cast through the block map, capsule-to-block
 * contact and the MazeSolver walk. Landed runs 150 frames after the zombie is dropped at (4, 30,
 * 4), so later checks begin with it on the ground.
 */
using UnityEngine;
using Xunit;

public class MotionTests
{
	static ZombieMotor Landed(out Scene scene)
	{
		Game.Install();
		scene = Game.Start();
		for (int i = 0; i < 150; i++)
			Host.Frame();
		return scene.zombie;
	}

	[Fact]
	public void AZombieDroppedOverTheGroundLandsAndStaysOnIt()
	{
		ZombieMotor zombie = Landed(out Scene scene);
		int top = scene.map.GetSunLightmap().GetSunHeight(4, 4) - 1;
		Assert.True(zombie.IsGrounded());
		// The top block's face is at top + 0.5, so the zombie's position must rest about 0.9 above
		// it, and stay there for 50 more frames.
		Assert.InRange(zombie.transform.position.y, top + 1.35f, top + 1.45f);
		for (int i = 0; i < 50; i++)
			Host.Frame();
		Assert.InRange(zombie.transform.position.y, top + 1.35f, top + 1.45f);
	}

	[Fact]
	public void AZombieWalksAlongItsMoveDirection()
	{
		ZombieMotor zombie = Landed(out _);
		Vector3 start = zombie.transform.position;
		zombie.moveDirection = new Vector3(1, 0, 0);
		for (int i = 0; i < 25; i++)
			Host.Frame();
		// In 25 frames along +x it must cover 0.3 to 0.6 units, and z must not drift at all.
		Assert.InRange(zombie.transform.position.x - start.x, 0.3f, 0.6f);
		Assert.Equal(start.z, zombie.transform.position.z);
	}

	[Fact]
	public void ApplyMovingCapsTheChangeAndTheSpeed()
	{
		ZombieMotor motor = new GameObject("Zombie").AddComponent<ZombieMotor>();
		motor.moveDirection = new Vector3(1, 0, 0);
		Vector3 velocity = new Vector3(-1, 0, 0);
		// A velocity of −1 against a +x direction ends at 0 in one call, and a fall of 10 is cut
		// to a speed of 5.
		new ZombieMotorMoving().ApplyMoving(motor, ref velocity);
		Assert.Equal(0, velocity.x, 5);
		velocity = new Vector3(0, -10, 0);
		new ZombieMotorMoving().ApplyMoving(motor, ref velocity);
		Assert.Equal(5, velocity.magnitude, 4);
	}

	[Fact]
	public void ApplyGravityFloorsTheFallAndDropsUpwardSpeedWhenGrounded()
	{
		ZombieMotor zombie = Landed(out _);
		Time.deltaTime = 0.02f;
		Vector3 velocity = new Vector3(0, 3, 0);
		new ZombieMotorMoving().ApplyGravity(zombie, ref velocity);
		// On the ground an upward speed of 3 is dropped to 0, and a fall of −3 gains 0.4 at a
		// deltaTime of 0.02.
		Assert.Equal(0, velocity.y);
		velocity = new Vector3(0, -3, 0);
		new ZombieMotorMoving().ApplyGravity(zombie, ref velocity);
		Assert.Equal(-3.4f, velocity.y, 4);

		ZombieMotor falling = new GameObject("Falling").AddComponent<ZombieMotor>();
		velocity = new Vector3(0, -9.9f, 0);
		// An unlanded motor at −9.9 would pass −10 after one step, but it is held at −10, the
		// floor on falling speed.
		new ZombieMotorMoving().ApplyGravity(falling, ref velocity);
		Assert.Equal(-10, velocity.y);
	}

	[Fact]
	public void ARayOnTheMapStopsAtTheFirstSolidBlockPastWater()
	{
		Game.Install();
		Scene scene = Game.Start();
		int top = scene.map.GetSunLightmap().GetSunHeight(3, 3) - 1;
		Game.Put(scene.map, "Water", 3, top + 1, 3);
		// Cast down from top + 5 with a length of 10, the ray passes the water at top + 1 and
		// stops on the top face of the ground block at top + 0.5.
		Vector3? hit = MapRayIntersection.Intersection(scene.map, new Ray(new Vector3(3, top + 5, 3), new Vector3(0, -1, 0)), 10);
		Assert.Equal(top + 0.5f, hit.Value.y, 4);
		// A length of 3 only reaches top + 2, so nothing is hit.
		Assert.Null(MapRayIntersection.Intersection(scene.map, new Ray(new Vector3(3, top + 5, 3), new Vector3(0, -1, 0)), 3));
	}

	[Fact]
	public void ARayInsideABlockLeavesItAndOneParallelToAnAxisHitsItsFace()
	{
		Map map = Game.NewMap();
		Game.Put(map, "Stone", 0, 0, 0);
		Vector3? exit = MapRayIntersection.Intersection(map, new Ray(new Vector3(0, 0, 0), new Vector3(1, 0, 0)), 5);
		// A ray starting inside the block at the origin hits where it leaves, at x = 0.5.
		Assert.Equal(0.5f, exit.Value.x, 4);
		Vector3? face = MapRayIntersection.Intersection(map, new Ray(new Vector3(-3, 0.2f, 0.3f), new Vector3(1, 0, 0)), 5);
		Assert.Equal(-0.5f, face.Value.x, 4);
		// This diagonal ray reaches y = 0 at x = 3, well past the block's span of −0.5 to 0.5, so
		// it misses.
		Assert.Null(MapRayIntersection.Intersection(map, new Ray(new Vector3(0, 3, 0), new Vector3(1, -1, 0)), 6));
	}

	[Fact]
	public void ACapsuleTouchingABlockGetsAContactAndOneApartNone()
	{
		CharacterCollider capsule = new CharacterCollider();
		Contact? contact = BlockCharacterCollision.GetContactBlockCharacter(Vector3.zero, new Vector3(0, 1.3f, 0), capsule);
		// With the capsule 1.3 above the block, the contact's delta.y is 0.1; at 1.8 there is no
		// contact.
		Assert.Equal(0.1f, contact.Value.delta.y, 4);
		Assert.Null(BlockCharacterCollision.GetContactBlockCharacter(Vector3.zero, new Vector3(0, 1.8f, 0), capsule));
	}

	[Fact]
	public void TheMazeWalkGoesRoundAWallToNextToTheDestinationOrStopsWhenStuck()
	{
		int[,] grid = new int[7, 7];
		// The wall fills [3, 1] to [3, 3]. The walk from (2, 2) goes through (2, 3), (2, 4), (3,
		// 4) and ends at (4, 4), next to (5, 4); that is five cells counting the start, each
		// walked one marked 5.
		grid[3, 1] = grid[3, 2] = grid[3, 3] = 1;
		MazeSolver solver = new MazeSolver(grid, 7);
		solver.setStart(2, 2);
		solver.setDestination(5, 4);
		int[,] walked = solver.Solve();
		Assert.Equal(5, solver.getPathSize());
		Assert.Equal(new[] { 5, 5, 5, 5 }, new[] { walked[2, 3], walked[2, 4], walked[3, 4], walked[4, 4] });
		Assert.Equal(new[,] { { 4, 4 } }, solver.getPath()[4]);

		int[,] closed = new int[7, 7];
		// (1, 1) has walls on all four sides, so the path holds two entries and the second is
		// still (1, 1).
		closed[1, 2] = closed[2, 1] = closed[1, 0] = closed[0, 1] = 1;
		MazeSolver stuck = new MazeSolver(closed, 7);
		stuck.setStart(1, 1);
		stuck.setDestination(5, 5);
		stuck.Solve();
		Assert.Equal(2, stuck.getPathSize());
		Assert.Equal(new[,] { { 1, 1 } }, stuck.getPath()[1]);

		// A walk into the last column stops there instead of reading past the grid.
		int[,] edge = new int[7, 7];
		edge[6, 6] = 1;
		MazeSolver toEdge = new MazeSolver(edge, 7);
		toEdge.setStart(4, 5);
		toEdge.setDestination(6, 6);
		toEdge.Solve();
		// The walk ends after three entries at (5, 6), beside the walled destination.
		Assert.Equal(3, toEdge.getPathSize());
		Assert.Equal(new[,] { { 5, 6 } }, toEdge.getPath()[2]);
	}
}
