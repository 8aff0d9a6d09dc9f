/*
 * Plays stages 1 to 4 through drags, clicks and waits, then checks the timer, lives, stars, saved
 * values, movies and scene loads that each stage prints or leaves in place.
 */
using UnityEngine;
using Xunit;

public class StageTests
{
	[Fact]
	public void StageStartsWithButtonsTimerLivesAndPointMarkers()
	{
		string seen = new Game("Stage1").Type("wait 3.1");
		Assert.Contains("Transition plays animation FadeOut", seen);
		foreach (string button in new[] { "PauseCanvas/PauseButton", "HelpButton", "VideoButton", "BackButton" })
		{
			Assert.Contains("[1.50] " + button + " shown", seen);
		}
		// The first timer text may fall anywhere from 2.00 to 2.09, and one second later it must
		// read 0:59.
		Assert.Matches(@"\[2\.0\d\] Timer text 1:00", seen);
		Assert.Contains("[3.00] Timer text 0:59", seen);
		for (int i = 1; i <= 3; i++)
		{
			Assert.Contains("Lives/LifeFull" + i + " shown", seen);
			Assert.Contains("Points/Point" + i + " shown", seen);
		}
	}

	[Fact]
	public void EveryCardOnItsTargetWinsTheStageAndSavesTheLivesAsStars()
	{
		Game stage = new Game("Stage2");
		Game.Named("GameManager").GetComponent<GameManager>().timerTxt = null;
		string seen = stage.Type("wait 5", "drag Card1 Target1", "wait 0.1");
		Assert.Contains("SfxManager plays sound correct", seen);
		// Names such as Target1 may carry extra digits, hence the patterns.
		Assert.Matches(@"Target1\d*/result shown", seen);
		Assert.Contains("Point1/full shown", seen);
		// Game.At compares positions within the Vector3 tolerance of 1e-5.
		Game.At("Card1", -5, -1.5f);
		seen = stage.Type("drag Card2 Target2", "drag Card3 Target3", "wait 2");
		Assert.Contains("Point3/full shown", seen);
		Assert.Contains("SfxManager plays sound win", seen);
		// With all three lives kept, placing every card saves three stars.
		Assert.Contains("saved starsStage2 = 3", seen);
		Assert.Contains("StarsScreen/WinText shown", seen);
		Assert.True(GameObject.Find("MusicManager").GetComponent<AudioSource>().volume < 1);
	}

	[Fact]
	public void WrongCardsTakeLivesAndGoBackTheThirdLosesTheStage()
	{
		Game stage = new Game("Stage1");
		Game.Named("Card1").GetComponent<DragDropFunctionality>().drop = null;
		string seen = stage.Type("wait 5", "drag Card1 Target2", "wait 1.9");
		Assert.Contains("SfxManager plays sound error", seen);
		Assert.Matches(@"Target2\d*/result shown", seen);
		// A wrong card takes LifeFull3 first, and its result mark is still shown 1.9 s after the
		// drop and hidden within one more second.
		Assert.Contains("Lives/LifeFull3 hidden", seen);
		Assert.DoesNotMatch(@"Target2\d*/result hidden", seen);
		seen = stage.Type("wait 1");
		Assert.Matches(@"Target2\d*/result hidden", seen);
		Game.At("Card1", -5, 2);
		// A drop at an empty world point sends the card back to its start at (-5, 2).
		stage.Type("drag Card1 -8,0", "wait 1");
		Game.At("Card1", -5, 2);
		seen = stage.Type("drag Card1 Target3", "wait 3", "drag Card2 Target1", "wait 1.1");
		Assert.Contains("Lives/LifeFull1 hidden", seen);
		Assert.Contains("StarsScreen/LoseText shown", seen);
		// No "saved" line appears at all, because a lost stage stores no stars.
		Assert.DoesNotContain("saved", seen);
		seen = stage.Type("click ContinueButton", "wait 2");
		Assert.Contains("scene Map loaded", seen);
		Assert.DoesNotContain("movie", seen);
	}

	[Fact]
	public void ResetButtonPutsItsCardBackOrEveryCard()
	{
		Game stage = new Game("Stage1");
		// CardReset2 returns only Card2, while CardReset1 afterwards returns every card, Card2
		// included.
		stage.Type("wait 5", "drag Card1 Target1", "drag Card2 Target2", "click CardReset2", "wait 1");
		Game.At("Card1", -5, -1.5f);
		Game.At("Card2", 0, 2);
		stage.Type("drag Card2 Target2", "click CardReset1", "wait 2");
		Game.At("Card1", -5, 2);
		Game.At("Card2", 0, 2);
	}

	[Fact]
	public void PauseStopsTheTimerUntilResumeAndResetReloadsTheStage()
	{
		Game stage = new Game("Stage1");
		string seen = stage.Type("wait 3", "click PauseButton", "wait 2");
		Assert.Contains("PauseCanvas/PauseScreen shown", seen);
		// Paused at 0:59 for 2 s, the timer must not reach 0:58; it reaches 0:58 one second after
		// resume.
		Assert.DoesNotContain("0:58", seen);
		seen = stage.Type("click ResumeButton", "wait 1");
		Assert.Contains("PauseCanvas/PauseScreen hidden", seen);
		Assert.Contains("Timer text 0:58", seen);
		Assert.Contains("scene Stage1 loaded", stage.Type("click PauseButton", "click ResetButton", "wait 0.2"));
	}

	[Fact]
	public void VideoButtonPlaysTheStageMovieAndReturnAndBackLoadTheMap()
	{
		string seen = new Game("Stage4").Type("wait 2", "click VideoButton", "click BackButton", "wait 0.2");
		Assert.Contains("movie moviestage4.mp4", seen);
		Assert.Contains("scene Map loaded", seen);
		Assert.Contains("scene Map loaded", new Game("Stage1").Type("wait 2", "click PauseButton", "click ReturnButton", "wait 0.2"));
	}

	[Fact]
	public void AfterAWinNextStagePlaysTheMovieThenTheMapAsTheNextStageButtonDoes()
	{
		// The same five commands win Stage3 here and Stage1 further down.
		string[] win = { "wait 5", "drag Card1 Target1", "drag Card2 Target2", "drag Card3 Target3", "wait 2" };
		Game stage = new Game("Stage3");
		stage.Type(win);
		string seen = stage.Type("click ContinueButton", "wait 1.6");
		// After Continue, the movie named for the stage plays and the Map load follows with
		// nothing printed in between.
		Assert.Matches(@"movie moviestage3\.mp4\s+\[\d+\.\d+\] scene Map loaded", seen);
		stage = new Game("Stage3");
		stage.Type(win);
		seen = stage.Type("click NextStageButton", "wait 0.2");
		Assert.Contains("scene Map loaded", seen);
		stage = new Game("Stage1");
		// The movie name follows the GameManager's starsStage value rather than the scene, so
		// Stage1 set to starsStage6 expects moviestage6.mp4.
		Game.Named("GameManager").GetComponent<GameManager>().starsStage = "starsStage6";
		stage.Type(win);
		seen = stage.Type("click ContinueButton", "wait 1.6");
		Assert.Matches(@"movie moviestage6\.mp4\s+\[\d+\.\d+\] scene Map loaded", seen);
	}

	[Fact]
	public void HudSitsAtTheScreenEdgesAndTheChosenPlayerShows()
	{
		// A saved Player of 2 shows Player1 and Other1; with none saved, Player2 and Other2 show
		// and Player1 never appears.
		string seen = new Game("Stage1", ("Player", 2)).Type("wait 0.1");
		Game.At("Timer", 0, 3.9f);
		Game.At("PauseButton", 7.888889f, 4.5f);
		Game.At("Lives", -7.888889f, -3.7f);
		Assert.Contains("Players/Player1 shown", seen);
		Assert.Contains("Players/Other1 shown", seen);
		seen = new Game("Stage1").Type("wait 0.1");
		Assert.Contains("Players/Player2 shown", seen);
		Assert.Contains("Players/Other2 shown", seen);
		Assert.DoesNotContain("Player1", seen);
	}
}
