/*
 * Checks the menu scenes: the main menu's links, ads and exit panel, and level selection's
 * clamping of LevelOpen and its buttons. It also covers the Android exit path and the CameraView
 * briefing, which types a level's mission before Play loads it. Links, ads and Java calls appear
 * only as printed lines, so the tests match the text that Do returns.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void MainMenuOpensTheStoreAndTheMailAndPlayGoesToTheLevels()
	{
		Start("MainMenu");
		string said = Do("click MoreApps", "click Feedback", "click Play");
		Assert.Contains("Opening https://play.google.com/store/apps/developer?id=Example+Studio", said);
		Assert.Contains("Opening mailto:", said);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Contains("[ads] shows " + MoPubAds._interstitialOnGpEndId, Do("click Back"));
		Do("key Escape", "click Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void EscapeOpensTheExitPanelAndItsAdOnceUntilNo()
	{
		Start("MainMenu");
		string said = Do("key Escape", "key Escape");
		Assert.True(Shown("ExitPanel"));
		// Two Escapes show the exit ad only once. After No closes the panel, the next Escape shows
		// it again.
		Assert.Equal(1, Count(said, "[ads] shows " + MoPubAds._interstitialOnExit));
		Do("click No");
		Assert.False(Shown("ExitPanel"));
		Assert.Contains("[ads] shows " + MoPubAds._interstitialOnExit, Do("key Escape"));
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(3, 3)]
	[InlineData(7, 5)]
	public void LevelSelectionClampsLevelOpenAndShowsOnlyTheOpenLevels(int stored, int open)
	{
		Start("LevelSelection", ("LevelOpen", stored));
		Assert.Equal(open, PlayerPrefs.GetInt("LevelOpen"));
		for (int i = 1; i <= 5; i++)
			Assert.Equal(i <= open, Shown("Level" + i + "Button"));
	}

	[Fact]
	public void ALevelButtonStoresItsNumberAndLoadsTheBriefing()
	{
		Start("LevelSelection", ("LevelOpen", 5));
		Do("click Level4Button");
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNo"));
		Assert.Equal("CameraView", Application.loadedLevelName);
		Do("key Escape", "click Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void OnAndroidEscapeOnTheLevelsLoadsSettingsAndTheExitDialogIsMade()
	{
		// This test boots directly with true as the third argument instead of calling Start.
		// Escape on the levels then calls the Java exit dialog and loads Settings.
		Program.Boot("Settings", null, true);
		Application.LoadLevel("LevelSelection");
		string said = Do("wait 0.1", "key Escape");
		Assert.Contains("Java call com.unity.exitdialog.MainActivity.CreateExitDialog()", said);
		Assert.Equal("Settings", Application.loadedLevelName);
	}

	[Fact]
	public void TheBriefingTypesItsLevelsMissionThenPlayLoadsThatLevel()
	{
		Start("CameraView", ("LevelNo", 2));
		Text mission = Get("Mission").GetComponent<Text>();
		Do("wait 1");
		// One second in, 7 to 10 characters of the mission have been typed.
		Assert.InRange(mission.text.Length, 7, 10);
		Do("wait 8.5");
		// The character is still moving at 9.5 seconds and has stopped by 15.5 seconds, once the
		// full mission text is shown.
		Assert.True(CharterScript.isMove);
		Do("wait 6");
		Assert.False(CharterScript.isMove);
		Assert.Equal("“4 gangsters have been spotted in your area with their tanks \n Shoot them with your gun and the police train turret”.", mission.text);
		Do("click Play");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("cameraView"));
	}

	[Fact]
	public void AnUnknownLevelNumberLeavesTheMissionAloneAndLoadsNoLevel()
	{
		// LevelNo 6 has no mission, so the text stays empty. Play then fails to load Level6 and
		// leaves CameraView loaded.
		Start("CameraView", ("LevelNo", 6));
		string said = Do("wait 2", "click Play");
		Assert.Equal("", Get("Mission").GetComponent<Text>().text);
		Assert.Contains("'Level6' couldn't be loaded", said);
		Assert.Equal("CameraView", Application.loadedLevelName);
	}
}
