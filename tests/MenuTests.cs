/*
 * Plays the splash, map and game-over scenes, checks their timed output, and checks the host's
 * replies to commands it cannot carry out.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashShowsTheLogosThenLoadsTheStartScreen()
	{
		string seen = new Game("SplashScreen").Type("wait 11");
		Assert.Contains("[3.00] Logos shown", seen);
		Assert.Contains("[10.50] Fade shown", seen);
		Assert.Contains("[10.50] scene StartScreen loaded", seen);
	}

	[Fact]
	public void MapCountsTheSavedStarsAndMarksEachStageWon()
	{
		// Saved stars of 3 and 2 must add up to 5, and a stage with no saved stars prints no star
		// line at all.
		string seen = new Game("Map", ("starsStage1", 3), ("starsStage4", 2)).Type("wait 0.1");
		Assert.Contains("AllStars text 5", seen);
		Assert.Contains("Stage1/star shown", seen);
		Assert.Contains("Stage4/star shown", seen);
		Assert.DoesNotContain("Stage2/star", seen);
	}

	[Fact]
	public void MapStageClickShowsItsTitleLowersTheMusicAndLoadsIt()
	{
		Game map = new Game("Map");
		string seen = map.Type("click Stage3");
		Assert.Contains("Title3 shown", seen);
		Assert.Contains("SfxManager plays sound confirm", seen);
		// AudioSource.volume is clamped to 0..1 and starts at 1, so a value below 1 means the
		// music was lowered.
		Assert.True(GameObject.Find("MusicManager").GetComponent<AudioSource>().volume < 1);
		Assert.Contains("scene Stage3 loaded", map.Type("wait 0.2"));
	}

	[Fact]
	public void MapBackButtonAndEscapeLoadTheStartScreen()
	{
		string seen = new Game("Map").Type("wait 0.1", "click BackButton", "wait 0.2");
		Assert.Contains("LoadingIcon shown", seen);
		Assert.Contains("scene StartScreen loaded", seen);
		// A fresh Game loads Map again, and the Escape press lasts one frame only.
		Assert.Contains("scene StartScreen loaded", new Game("Map").Type("key Escape", "wait 0.2"));
	}

	[Fact]
	public void GameOverCongratulatesExplodesAndGoesBackToTheMap()
	{
		string seen = new Game("GameOver").Type("wait 3.1", "click BackButton", "wait 1.6");
		Assert.Contains("[1.50] Congrats shown", seen);
		// Either of the two clips that GameOverScene assigns is accepted.
		Assert.Matches(@"\[1\.50\] VoiceManager plays sound endTalk[12]", seen);
		Assert.Contains("[2.00] Explosion1 shown", seen);
		Assert.Contains("[2.50] Explosion2 shown", seen);
		Assert.Contains("[3.00] Explosion3 shown", seen);
		// Only whitespace may stand between the fade and the load, which must come about 1.5 s
		// after the click near 3.1 s.
		Assert.Matches(@"Transition plays animation FadeIn\s+\[4\.6\d\] scene Map loaded", seen);
	}

	[Fact]
	public void HostSaysWhatItCannotDoAndGoesOn()
	{
		// Each bad command only prints a reply. The drag finds Logos, but "nowhere" is neither an
		// x,y point nor an object, and an unknown key name falls through to unknown command.
		string seen = new Game("SplashScreen").Type("jump", "click Nobody", "drag Logos nowhere", "key Nokey", "wait 3.1", "where Logos");
		Assert.Contains("unknown command: jump", seen);
		Assert.Contains("no object named Nobody", seen);
		Assert.Contains("no object named nowhere", seen);
		Assert.Contains("unknown command: key Nokey", seen);
		Assert.Contains("Logos at (0.00, 0.00, 0.00) shown", seen);
	}
}
