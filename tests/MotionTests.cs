/*
 * Checks movement scripts on their own: a pivot orbiting a centre, an object easing after a
 * followed point, a camera easing toward a point while aiming above its target, a steady forward
 * push on a Rigidbody, and Escape in calibration loading the next scene. Each case places objects
 * with Game.Make, sets the script's fields, runs time with Host.Run and compares positions and
 * directions.
 */
using UnityEngine;
using Xunit;

public class MotionTests : SceneTest {

	[Fact]
	public void PivotOrbitsTheCenterAtItsDistanceAndHeight () {
		GameObject center = Game.Make("Center", new Vector3(10, 0, 10));
		FlyAroundPivot pivot = Game.Make("Path", new Vector3(60, 0, 10)).AddComponent<FlyAroundPivot>();
		pivot.center = center.transform;
		pivot.rotateHeight = 30;
		Host.Run(3);
		Vector3 offset = pivot.transform.position - center.transform.position;
		Assert.Equal(30, offset.y, 3);
		Assert.Equal(0, offset.x, 0);
		// orbitDistance 120 is measured with the height: sqrt(120² - 30²) across.
		Assert.Equal(-116.2f, offset.z, 1);
	}

	[Fact]
	public void FollowOrbitEasesTowardItsPointUntilStopped () {
		GameObject point = Game.Make("Point", new Vector3(100, 0, 0));
		FollowOrbit follow = Game.Make("Blimp", Vector3.zero).AddComponent<FollowOrbit>();
		follow.follow_point = point.transform;
		follow.speed = 5;
		Host.Run(1);
		Assert.Equal(99.5f, follow.transform.position.x, 1);
		Assert.Equal(1, follow.transform.forward.x, 3);

		// With monsterCam set, the facing stays along +x while the point moves sideways, yet the
		// position still eases more than halfway to z 100 in 0.5 s.
		follow.monsterCam = true;
		point.transform.position = new Vector3(100, 0, 100);
		Host.Run(0.5f);
		Assert.Equal(1, follow.transform.forward.x, 3);
		Assert.True(follow.transform.position.z > 50);

		follow.follow = false;
		Vector3 at = follow.transform.position;
		Host.Run(1);
		// Exact equality: the stub Vector3 compares field by field, so any movement after follow
		// is cleared fails here.
		Assert.Equal(at, follow.transform.position);
	}

	[Fact]
	public void PointCameraEasesTowardItsPointAndLooksAboveTheTarget () {
		GameObject monster = Game.Make("Monster", new Vector3(0, 0, 100));
		PointCamera cam = Game.Make("Camera", Vector3.zero).AddComponent<PointCamera>();
		cam.follow_point = monster.transform;
		cam.look_point = monster.transform;
		cam.speed = 0.6f;
		Host.Run(1);
		Assert.Equal(45.3f, cam.transform.position.z, 1);
		// The camera aims 50 units above the target; only y and z of the facing are compared,
		// since x is 0 on both.
		Vector3 look = (new Vector3(0, 50, 100) - cam.transform.position).normalized;
		Assert.Equal(look.y, cam.transform.forward.y, 3);
		Assert.Equal(look.z, cam.transform.forward.z, 3);
	}

	[Fact]
	public void MovePushesItsBodyForwardEveryPhysicsStep () {
		Rigidbody body = Game.Make("Car", Vector3.zero).AddComponent<Rigidbody>();
		body.gameObject.AddComponent<move>();
		Host.Run(1);
		// In the stub each AddForce call adds force / mass × 0.02 to velocity, so a z velocity of
		// 10 after 1 s matches a steady force of 10 on mass 1 applied every 0.02 s step.
		Assert.Equal(10, body.velocity.z, 1);
		Assert.True(body.transform.position.z > 0);
	}

	[Fact]
	public void EscapeInCalibrationLoadsTheCity () {
		bool loaded = false;
		Host.Register("_Scene_0", () => loaded = true);
		GameObject cam = Game.Make("Main Camera", Vector3.zero);
		cam.AddComponent<CalibrationSceneControl>();
		Host.Run(1);
		Assert.False(loaded);
		Host.PressKey("escape");
		Host.Step();
		Assert.True(loaded);
		// The load also destroys the camera, and cam == null holds through the stub's == for
		// destroyed objects.
		Assert.True(cam == null);
	}
}
