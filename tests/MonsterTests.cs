/*
 * Each case builds a monster with Game.Monster, turns its camera with LookAt, advances time with
 * Host.Run and then reads the monster's position and facing, its Animator triggers, its laser
 * states or the clips its AudioSource played.
 */
using UnityEngine;
using Xunit;

// MonsterMove with its camera as the player's head.
public class MonsterTests : SceneTest {

	[Fact]
	public void MonsterWalksAlongTheHeadsLevelForwardOnlyInWalkForward () {
		MonsterMove monster = Game.Monster(Vector3.zero);
		Transform head = monster.MCam.transform;
		// The head looks slightly down along x; the monster walks only the level part of that
		// direction, so z stays 0 and x reaches about 4 in one second.
		head.LookAt(head.position + new Vector3(1, -0.2f, 0));
		Host.Run(1);
		Assert.Equal(4, monster.transform.position.x, 1);
		Assert.Equal(0, monster.transform.position.z, 3);
		Assert.Equal(1, monster.transform.forward.x, 3);

		Host.SetState(monster.GetComponent<Animator>(), "Idle");
		// Out of the walk state the monster still turns to where the head looks, but it does not
		// move, so x stays at 4.
		head.LookAt(head.position + new Vector3(0, 0, -1));
		Host.Run(1);
		Assert.Equal(4, monster.transform.position.x, 1);
		Assert.Equal(-1, monster.transform.forward.z, 3);
	}

	[Fact]
	public void LookingUpRoarsAndLookingDownPoundsWithinTheirCooldowns () {
		MonsterMove monster = Game.Monster(Vector3.zero);
		Transform head = monster.MCam.transform;
		Animator animator = monster.GetComponent<Animator>();
		head.LookAt(head.position + new Vector3(0, 1, 0.2f));
		// Roar fires between 8.9 and 9.9 s of looking up; after turning down, Pound fires within
		// 4.5 s and again within the next second.
		Host.Run(8.9f);
		Assert.Empty(animator.triggers);
		Host.Run(1);
		Assert.Equal(new[] { "Roar" }, animator.triggers);
		head.LookAt(head.position + new Vector3(0, -1, 0.2f));
		Host.Run(4.5f);
		Assert.Equal(new[] { "Roar", "Pound" }, animator.triggers);
		Host.Run(1);
		Assert.Equal(new[] { "Roar", "Pound", "Pound" }, animator.triggers);
	}

	[Fact]
	public void LasersComeOnAfterTheirOffTimeAndBringTheBlimpDown () {
		MonsterMove monster = Game.Monster(Vector3.zero);
		GameObject point = Game.Make("Point", new Vector3(0, 40, 100));
		DestroyBlimp blimp = Game.Blimp(point.transform.position, point.transform, null);
		monster.MCam.transform.LookAt(new Vector3(7.5f, 52, 115.5f));
		Host.Run(0.9f);
		Assert.False(monster.LeyeLaser.enabled || monster.laserSource.enabled);
		Assert.True(blimp.GetComponent<FollowOrbit>().follow);

		// By 1.1 s the lasers are on, the blimp has stopped following and has a Rigidbody; one
		// second later they are off again, and ten seconds later the blimp is destroyed.
		Host.Run(0.2f);
		Assert.True(monster.LeyeLaser.enabled && monster.ReyeLaser.enabled && monster.laserSource.enabled);
		Assert.False(blimp.GetComponent<FollowOrbit>().follow);
		Assert.NotNull(blimp.GetComponent<Rigidbody>());
		Host.Run(1);
		Assert.False(monster.LeyeLaser.enabled || monster.ReyeLaser.enabled);
		Host.Run(10);
		Assert.True(blimp == null);

		// With no off time the lasers stay on.
		monster.LaserOffTimerMax = 0;
		Game.Building(new Vector3(0, 45, 150), 20, 20, 20);
		Host.Run(2);
		Assert.True(monster.LeyeLaser.enabled);
	}

	[Fact]
	public void AnimationEventsPlayTheirClips () {
		MonsterMove monster = Game.Monster(Vector3.zero);
		// Calling the four event methods directly must add their clips to played in the same
		// order.
		monster.LeftFootSound();
		monster.RightFootSound();
		monster.RoarSound();
		monster.TakeItToPoundTown();
		Assert.Equal(new[] { monster.LeftStomp, monster.RightStomp, monster.Growl, monster.ThePoundTownSound }, monster.GetComponent<AudioSource>().played);
	}
}
