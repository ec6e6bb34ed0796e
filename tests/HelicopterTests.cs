/*
 * Checks the helicopter scene through Game's helpers. Every test here starts a fresh run with
 * Start("Helicopter") and feeds axis, button and wait commands through Do. It then reads objects
 * from Engine.objects to check lift and rotor spin, the rotor speed limits, gunfire impacts and
 * where the HUD sits.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class HelicopterTests
{
	/// <summary>
	/// Vectors count as equal when the length of their difference is under 0.01 units. On failure
	/// the message shows both vectors in the stub's one-decimal format.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual); }

	[Fact]
	public void FullVerticalLiftsTheHelicopterAndTurnsItsRotors()
	{
		Start("Helicopter");
		Do("axis Vertical 1", "wait 3");
		Transform heli = Get("Helicopter").transform;
		Helicopter_Script flight = heli.GetComponent<Helicopter_Script>();
		Assert.True(heli.position.y > 3);
		Assert.Equal(flight.rotor_Velocity, heli.GetComponent<AudioSource>().pitch, 2);
		Transform main = Get("MainRotor").transform, tail = Get("TailRotor").transform;
		Vector3 mainForward = main.forward, tailForward = tail.forward;
		Program.Run(1);
		Near(heli.up, main.up);
		Near(heli.right, tail.right);
		// Since the forwards were saved, the main rotor must have turned more than 5 degrees and
		// the tail more than 1. Both stay aligned to the body on the axes checked above.
		Assert.True(Vector3.Angle(mainForward, main.forward) > 5 && Vector3.Angle(tailForward, tail.forward) > 1);
		Assert.True(Mathf.Abs(heli.forward.x) < 0.1f);
		Do("axis Horizontal 1", "wait 1");
		Assert.True(Mathf.Abs(heli.forward.x) > 0.3f);
	}

	[Fact]
	public void TheRotorSpeedStaysWithinZeroToTwoSettlesTowardHoverAndStopsWhenDisabled()
	{
		Start("Helicopter");
		Helicopter_Script flight = Get("Helicopter").GetComponent<Helicopter_Script>();
		// This is the rotor velocity that holds a 100-unit mass against gravity of 9.81 at
		// max_Rotor_Force; a force of 9810 gives 0.1. Later the speed, starting at 0.2, must
		// settle between this value and 0.19 within a second.
		float hover = 100 * 9.81f / flight.max_Rotor_Force;
		flight.rotor_Velocity = 5;
		Program.Run(1);
		// Speeds set directly outside the range are pulled back to the limits 2 and 0 within the
		// next run.
		Assert.Equal(2, flight.rotor_Velocity);
		flight.rotor_Velocity = -1;
		Program.Run(1);
		Assert.Equal(0, flight.rotor_Velocity);
		flight.rotor_Velocity = 0.2f;
		Do("wait 1");
		Assert.InRange(flight.rotor_Velocity, hover, 0.19f);
		flight.DisableThis();
		float stopped = flight.rotor_Velocity;
		Do("axis Vertical 1", "wait 1");
		Assert.Equal(stopped, flight.rotor_Velocity);
		flight.dis();
		Assert.False(Shown("MainRotor") || Shown("TailRotor"));
	}

	[Fact]
	public void TheGunFiresAtMostOncePerDelayWhereItsRayMeetsTheGround()
	{
		Start("Helicopter");
		Do("button Fire1 on", "wait 1");
		GameObject[] impacts = Engine.objects.Where(g => g.name == "Impact(Clone)").ToArray();
		// One second of fire may leave only 3 or 4 impacts, which bounds the firing delay, and
		// every impact lies on the ground at y = 0.
		Assert.InRange(impacts.Length, 3, 4);
		Assert.All(impacts, i => Assert.Equal(0, i.transform.position.y, 3));
		Assert.True(Get("GunEmitter").GetComponent<AudioSource>().isPlaying);
		Do("button Fire1 off", "wait 1");
		// After the button is released, a further second adds no impacts.
		Assert.Equal(impacts.Length, Engine.objects.Count(g => g.name == "Impact(Clone)"));
	}

	[Fact]
	public void TheHudPiecesArePinnedToTheBottomCornersEightUnitsOut()
	{
		Start("Helicopter");
		Near(new Vector3(-25f / 3, 1, -17), Get("Joystick").transform.position);
		Near(new Vector3(25f / 3, 1, -17), Get("FireButton").transform.position);
	}
}
