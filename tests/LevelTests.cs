/*
 * Plays the train levels through Game's commands and checks what the player would see. The Start
 * button drives Plane1 and a second click brakes it, and the Gun click switches between the gun
 * and tank views. Shot targets pay coins and count toward success, and enemies in range take lives
 * until the level fails. It also covers the timer and pause, the dialogs reached through
 * GameDialogs, and the scene's dressing, with progress and coins read back from PlayerPrefs keys.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests
{
	[Fact]
	public void StartDrivesTheTrainBringsUpTheGunViewAndBrakesToAStop()
	{
		Start("Level2");
		Do("click Start", "wait 0.5");
		// Half a second after Start the Army view is still up and the gun view is not; by 1.5
		// seconds they have swapped.
		Assert.True(Shown("Army"));
		Assert.False(Shown("GunCamera"));
		Do("wait 1");
		Assert.False(Shown("Army"));
		Assert.True(Shown("GunCamera") && Shown("GunAttack") && Shown("Gun"));
		Do("click Gun");
		Assert.True(Shown("TankCamera") && Shown("TankAttack"));
		Assert.False(Shown("GunCamera"));
		PlaneControl drive = Get("Plane1").GetComponent<PlaneControl>();
		Do("wait 3");
		// Three seconds later the train is at MaxSpeed, with 0.1 allowed above it.
		Assert.InRange(drive.speed, drive.MaxSpeed, drive.MaxSpeed + 0.1f);
		// The second Start click brakes. Four seconds on, z must hold still for the next second
		// while the speed is 0 and the sound is muted.
		Do("click Start", "wait 4");
		float z = Get("Plane1").transform.position.z;
		Do("wait 1");
		Assert.Equal(0, drive.speed);
		Assert.Equal(z, Get("Plane1").transform.position.z);
		Assert.True(Get("Plane1").GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void TheFirstLevelHasNoGunToggleAndDrivingIntoTheEndFailsIt()
	{
		Start("Level1");
		Do("click Start", "wait 2");
		Assert.False(Shown("Gun"));
		// Left driving for 25 more seconds, the train reaches the end, and the Failed dialog
		// freezes time with timeScale 0.
		Do("wait 25");
		Assert.True(Shown("Failed"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ShotGangstersPayAfterTheirDeathAndAllDownShowsTheSuccess()
	{
		Start("Level1", ("LevelOpen", 1), ("LevelNo", 1), ("TotalCash", 100));
		Assert.Contains(Engine.drawn, d => d.StartsWith("texture crosshair"));
		Do("click Start", "wait 2", "aim Gangster1", "fire");
		Assert.True(Shown("GunSpark"));
		Do("cease");
		Assert.Equal("Death", Get("Gangster1").GetComponent<Animation>().playing);
		// The kill pays only once the death has played out. At 1.5 seconds the counts are still
		// 0/4 and 100; at 2 seconds they are 1/4 and 150, so each gangster is worth 50 coins.
		Do("wait 1.5");
		Assert.False(Shown("GunSpark"));
		Assert.Equal("Targets: 0/4", Text("Targets"));
		Assert.Equal("100", Text("Coins"));
		Do("wait 0.5");
		Assert.Equal("Targets: 1/4", Text("Targets"));
		Assert.Equal("150", Text("Coins"));
		foreach (string gangster in new[] { "Gangster2", "Gangster3", "Gangster4" })
			Do("aim " + gangster, "fire", "cease", "wait 2");
		// Four gangsters at 50 each make the 200 reward. Success appears a moment after the last
		// death, and LevelOpen rises from 1 to 2.
		Assert.False(Shown("Success"));
		Do("wait 1");
		Assert.True(Shown("Success"));
		Assert.Equal("Reward: 200", Text("Reward"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));
		Do("click next");
		Assert.Equal("CameraView", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
	}

	[Fact]
	public void ATruckBurnsOnlyInTheTankViewAndPaysOnce()
	{
		Start("Level3");
		// A truck shot from the first, gun view earns nothing. After the Gun click switches to the
		// tank view, the same shot pays 100 and counts 1 of 5 targets.
		Do("click Start", "wait 2", "aim Truck1", "fire", "wait 0.5", "cease");
		Assert.Equal("0", Text("Coins"));
		Do("click Gun", "aim Truck1", "fire", "wait 0.5", "cease");
		Assert.Equal("100", Text("Coins"));
		Assert.Equal("Targets: 1/5", Text("Targets"));
		Assert.Contains(Get("Truck1").transform.GetComponentsInChildren<Transform>(), t => t.name == "Flame");
	}

	[Fact]
	public void AHitHelicopterFallsBurningAndATankBurns()
	{
		Start("Level5");
		Do("click Start", "wait 2", "click Gun", "aim Helicopter1", "fire", "wait 0.5", "cease");
		// A hit helicopter gets gravity switched on and has dropped below 8 within half a second.
		Assert.True(Get("Helicopter1").GetComponent<Rigidbody>().useGravity);
		Assert.True(Get("Helicopter1").transform.position.y < 8);
		Assert.Equal("100", Text("Coins"));
		Do("aim Tank1", "fire", "cease");
		Assert.Equal("200", Text("Coins"));
		Assert.Equal("Targets: 2/10", Text("Targets"));
	}

	[Fact]
	public void EnemiesInRangeFireUntilTheLivesRunOutAndTheLevelFails()
	{
		Start("Level1");
		Do("wait 3");
		Assert.Equal("AimIdle", Get("Gangster1").GetComponent<Animation>().playing);
		Assert.False(Get("Muzzle").GetComponent<AudioSource>().isPlaying);
		// Gangster1 only aims idly while the train waits. After 5 seconds of driving and a brake,
		// it fires with its muzzle sound and spawns hit effects.
		Do("click Start", "wait 5", "click Start", "wait 1");
		Assert.Equal("ShotFire", Get("Gangster1").GetComponent<Animation>().playing);
		Assert.True(Get("Muzzle").GetComponent<AudioSource>().isPlaying);
		Assert.Contains(Engine.objects, g => g.name == "EnemyHit(Clone)");
		Do("wait 12");
		Assert.False(Shown("Life5"));
		Assert.True(Shown("Life4"));
		// These values are set mid-run. Failing once the lives run out takes back the level's 50
		// from 500, leaving 450.
		PlayerPrefs.SetInt("TotalCash", 500);
		PlayerPrefs.SetInt("LevelCash", 50);
		Do("wait 80");
		Assert.True(Shown("Failed"));
		Assert.False(Shown("Life1"));
		Assert.Equal(450, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact]
	public void TheTimerTruncatesStopsWhilePausedAndTimesUpOnce()
	{
		Start("Level1");
		Do("wait 0.5");
		// Half a second into the 200-second limit shows 199, not 200, so the remaining 199.5 is
		// truncated.
		Assert.Equal("199/200", Text("Time"));
		Do("click Pause", "wait 5");
		Assert.Equal("199/200", Text("Time"));
		Assert.True(Shown("Paused"));
		Assert.False(Shown("Controls"));
		Do("click resume");
		Assert.False(Shown("Paused"));
		Assert.True(Shown("Controls"));
		// Waiting out the whole limit shows TimesUp and the end-of-game ad exactly once, not once
		// per frame after the time runs out.
		string said = Do("wait 200");
		Assert.True(Shown("TimesUp"));
		Assert.Equal(1, Count(said, "[ads] shows " + MoPubAds._interstitialOnGpEndId));
	}

	[Fact]
	public void SuccessLeavesLevelOpenAloneWhenNotBelowTheScenesIndex()
	{
		// LevelOpen 5 is not below Level2's index, so success keeps it at 5 rather than lowering
		// it.
		Start("Level2", ("LevelOpen", 5));
		Get("Plane1").GetComponent<GameDialogs>().Dia_Success();
		Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
	}

	[Fact]
	public void FailingTakesBackOnlyThisRunsCoinsAndRestartGoesToTheBriefing()
	{
		Start("Level1", ("TotalCash", 500), ("LevelCash", 70));
		Do("click Start", "wait 2", "aim Gangster1", "fire", "cease", "wait 2");
		// One gangster lifts the shown coins from 500 to 550. Failing then restores TotalCash to
		// 500, taking back this run's 50 rather than the stored LevelCash of 70.
		Assert.Equal("550", Text("Coins"));
		Get("Plane1").GetComponent<GameDialogs>().Dia_Failed();
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
		Assert.False(Shown("Controls"));
		Do("click restart");
		Assert.Equal("CameraView", Application.loadedLevelName);
		// Restart goes back to the briefing with cameraView 0, whereas the briefing's Play sets it
		// to 1.
		Assert.Equal(0, PlayerPrefs.GetInt("cameraView"));
	}

	[Fact]
	public void GameOverStopsPlayAndItsButtonsLeave()
	{
		Start("Level1");
		GameDialogs dialogs = Get("Plane1").GetComponent<GameDialogs>();
		dialogs.Dia_GameOver();
		Assert.True(Shown("GameOver"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(GlobalScript.showDialog);
		// Game over has paused time, and Btn_Next still reaches Level2 after a short wait. The
		// main button then returns to MainMenu and sets showDialog back to true.
		dialogs.Btn_Next();
		Do("wait 0.1");
		Assert.Equal("Level2", Application.loadedLevelName);
		Get("Plane1").GetComponent<GameDialogs>().Dia_GameOver();
		Do("click main");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(GlobalScript.showDialog);
	}

	[Fact]
	public void TheLevelIsDressed()
	{
		// The wide 1280x720 screen applies only while the level loads. The finally block restores
		// the 800x480 that later tests rely on, even if Start throws.
		Screen.width = 1280;
		Screen.height = 720;
		try
		{
			Start("Level1", ("Plane", 1));
		}
		finally
		{
			Screen.width = 800;
			Screen.height = 480;
		}
		Assert.True(Shown("TrainModel1"));
		Assert.False(Shown("TrainModel2"));
		// The frame's width follows the aspect ratio: 0.6 × 1280 / 720 ≈ 1.0667.
		Assert.Equal(0.6f * 1280 / 720, Get("Frame").transform.localScale.x, 4);
		Assert.Equal(3, Engine.drawn.Count(d => d.StartsWith("line")));
		Assert.Equal("Level 1 banner", Get("Banner").GetComponent<SpriteRenderer>().sprite.name);
		Do("wait 0.7");
		// LevelTitle's red is 0.5 at 0.7 seconds and reaches 1 at 1 second, by which time the
		// banner is hidden.
		Assert.Equal(0.5f, Get("LevelTitle").GetComponent<TextMesh>().color.r);
		Do("wait 0.3");
		Assert.Equal(1f, Get("LevelTitle").GetComponent<TextMesh>().color.r);
		Assert.False(Shown("Banner"));
		Assert.NotEqual(0, Get("Fan").transform.eulerAngles.y);
	}
}
