/*
 * Tests city ambience, the emergency horn, volume ramps and the trigger zones that start them.
 * Game.Sounds returns zones at a position, and their fields hold the sound objects.
 * AudioSource.played lists the clips that have been played, and Host.Run moves time forward, so
 * tests check play counts and volumes after set times.
 */
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest {

	[Fact]
	public void CitySoundsPlayAgainAndAgainWithinTheirRanges () {
		CitySound city = Game.Sounds(new Vector3(0, 0, 500))[0].city.GetComponent<CitySound>();
		// Over 100 seconds the base ambience never plays, while each effect repeats a number of
		// times within its range.
		Host.Run(100, 0.1f);
		Assert.Empty(city.ambientBase.played);
		Assert.InRange(city.ambulance.played.Count, 3, 6);
		Assert.InRange(city.siren1.played.Count, 2, 10);
		Assert.InRange(city.siren2.played.Count, 2, 5);
		Assert.InRange(city.tireSqueal1.played.Count, 5, 10);
	}

	[Fact]
	public void EmergencyHornPlaysOnceThenLoopsEasingTowardItsTarget () {
		GameObject airHorn = Game.Sounds(new Vector3(0, 0, 500))[0].airHorn;
		AudioSource source = airHorn.GetComponent<AudioSource>();
		Host.Step();
		// startHorn plays airhornClip once at once. Between 0.9 and 1.1 s a second, looping play
		// starts, and over the next 5 s the volume eases from 1 to about 0.3.
		airHorn.GetComponent<EmergencyHorn>().startHorn();
		Assert.Equal(new[] { airHorn.GetComponent<EmergencyHorn>().airhornClip }, source.played);
		Host.Run(0.9f);
		Assert.Single(source.played);
		Assert.Equal(1, source.volume);
		Host.Run(0.2f);
		Assert.Equal(2, source.played.Count);
		Assert.True(source.loop && source.isPlaying);
		Host.Run(5);
		Assert.InRange(source.volume, 0.3f, 0.31f);
	}

	[Fact]
	public void CityVolumeEasesTowardItsTargetOnceStarted () {
		GameObject city = Game.Sounds(new Vector3(0, 0, 500))[0].city;
		Host.Run(1);
		// Before startHorn the volume stays at 0.2. Ten seconds after, it is within 0.01 of 1.
		Assert.Equal(0.2f, city.GetComponent<AudioSource>().volume);
		city.GetComponent<IncreaseCityVolume>().startHorn();
		Host.Run(10);
		Assert.InRange(city.GetComponent<AudioSource>().volume, 0.99f, 1);
	}

	[Fact]
	public void OnlyTheMonsterSetsOffTheHornZones () {
		triggerHorn[] zones = Game.Sounds(new Vector3(0, 5, 20));
		// A plain box named Car inside the zone must not set off the horn. Only the monster added
		// at the origin fires it, once, and then the second zone's sources rise above 0.2.
		GameObject car = Game.Make("Car", new Vector3(0, 5, 20));
		Game.Box(car, Vector3.zero, Vector3.one, false);
		Host.Run(1);
		Assert.Empty(zones[0].airHorn.GetComponent<AudioSource>().played);

		Game.Monster(Vector3.zero);
		Host.Run(3);
		Assert.Single(zones[0].airHorn.GetComponent<AudioSource>().played);
		Assert.Equal(0.2f, zones[1].siren2.GetComponent<AudioSource>().volume);
		Host.Run(1.5f);
		foreach (GameObject source in new[] { zones[1].city, zones[1].ambulance, zones[1].siren1, zones[1].siren2, zones[1].screach1 })
			Assert.True(source.GetComponent<AudioSource>().volume > 0.2f);
	}
}
