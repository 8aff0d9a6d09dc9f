// Stands in for the Unity scenes "Stage1" to "Stage5": the objects and inspector values that GameManager.cs,
// DragDropFunctionality.cs, HudPosition.cs and PlayerSelected.cs need, for stage n. Each card's own target is the one below it.
using System.Linq;
using TouchScript.Gestures;
using UnityEngine;

static class StageScene
{
	/// <summary>
	/// Only the stars key depends on n; every stage gets the same layout.
	/// </summary>
	public static void Build(int n)
	{
		Camera eye = Kit.MainCamera();
		Kit.Obj("MusicManager").Add<AudioSource>();
		Kit.Obj("SfxManager").Add<AudioSource>();

		GameManager game = Kit.Obj("GameManager").Tagged("Player").Add<GameManager>();
		game.starsStage = "starsStage" + n;
		game.maxTime = 60;
		game.transition = Kit.Obj("Transition", null, 0, 0, false);
		game.transition.Add<Animator>();
		game.stage = Kit.Obj("StageTitle", null, 0, 0, false);
		game.loadingIcon = Kit.Obj("LoadingIcon", null, 0, 0, false);
		game.correctSound = Kit.Clip("correct");
		game.errorSound = Kit.Clip("error");
		game.confirmSound = Kit.Clip("confirm");
		game.winSound = Kit.Clip("win");
		game.timerTxt = Kit.Obj("Timer").Add<TextMesh>();
		game.timerTxt.transform.Add<Renderer>();
		game.pauseCanvas = Kit.Obj("PauseCanvas");
		// Kit.UiButton wires Pause to the button's onClick. The button starts hidden, and Host
		// only invokes a button whose object is shown in the hierarchy.
		game.pauseButton = Kit.UiButton("PauseButton", game.pauseCanvas, game.Pause, false);
		game.pauseScreen = Kit.Obj("PauseScreen", game.pauseCanvas, 0, 0, false);
		// These three are shown themselves but sit under the hidden pause screen, so they count as
		// hidden until it is shown.
		Kit.UiButton("ResumeButton", game.pauseScreen, game.Resume);
		Kit.UiButton("ResetButton", game.pauseScreen, game.Reset);
		Kit.UiButton("ReturnButton", game.pauseScreen, game.Return);
		game.helpButton = Kit.Obj("HelpButton", null, -7.9f, 4.5f, false);
		game.helpScreen = Kit.Obj("HelpScreen", null, 0, 0, false);
		game.videoButton = Kit.Obj("VideoButton", null, 7.9f, -3.7f, false).Box(1, 1, "Buttons");
		game.backButton = Kit.Obj("BackButton", null, -7.9f, 3, false).Box(1, 1, "Buttons");
		game.videoCanvasGl = Kit.Obj("VideoCanvas", null, 0, 0, false);
		game.videoGl = Kit.Obj("Video", game.videoCanvasGl);
		game.starsScreen = Kit.Obj("StarsScreen", null, 0, 0, false);
		game.winTxt = Kit.Obj("WinText", game.starsScreen, 0, 2, false);
		game.loseTxt = Kit.Obj("LoseText", game.starsScreen, 0, 2, false);
		game.stars = Kit.Row("Star", game.starsScreen, 3);
		game.nextStageButton = Kit.Obj("NextStageButton", game.starsScreen, 2, -3).Box(1, 1, "Buttons");
		Kit.UiButton("ContinueButton", game.starsScreen, game.NextStage);
		Transform lives = Kit.Obj("Lives");
		game.lifeEmpty = Kit.Row("LifeEmpty", lives, 3);
		game.lifeFull = Kit.Row("LifeFull", lives, 3);
		// Point markers sit at local x 0, 1 and 2 under Points at (-1, 3.2), so at world x -1, 0
		// and 1, each with a hidden child named full.
		game.pointsMarker = Kit.Row("Point", Kit.Obj("Points", null, -1, 3.2f), 3);
		foreach (Transform marker in game.pointsMarker)
		{
			Kit.Obj("full", marker, 0, 0, false);
		}

		Transform[] targets = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// Targets sit at x -5, 0 and 5, y -1.5, with 2.5 by 2 boxes on the Default layer.
			targets[i] = Kit.Obj("Target" + (i + 1), null, 5 * i - 5, -1.5f).Box(2.5f, 2);
			Kit.Obj("result", targets[i], 0, 0, false);
		}
		Transform cards = Kit.Obj("Cards");
		for (int i = 0; i < 3; i++)
		{
			float x = 5 * i - 5;
			// Each card starts 3.5 above its target. With half-heights of 1.06 and 1, the boxes
			// overlap only once the gap drops below 2.06, so no trigger fires until a card is
			// dragged down.
			Transform card = Kit.Obj("Card" + (i + 1), cards, x, 2).Tagged("DragDrop").Box(3.1f, 2.12f);
			card.Add<PanGesture>();
			Kit.Obj("DragIcon", card).Add<SpriteRenderer>();
			DragDropFunctionality drag = card.Add<DragDropFunctionality>();
			// Origin marks the card's start spot and Drop its target's spot, kept hidden.
			drag.dragOrigin = Kit.Obj("Origin" + (i + 1), cards, x, 2);
			drag.drop = Kit.Obj("Drop" + (i + 1), cards, x, -1.5f, false);
			drag.btReset = Kit.Obj("CardReset" + (i + 1), null, x, -4, false).Box(1, 1);
			drag.correctTargets = new[] { targets[i] };
			// ToArray runs the filter now, while i is this card's index: for the second card,
			// Target2 is correct and Target1 and Target3 are errors.
			drag.errorTargets = targets.Where(t => t != targets[i]).ToArray();
			drag.canError = true;
			// Only the first card gets resetAllDragDrop set.
			drag.resetAllDragDrop = i == 0;
		}

		HudPosition hud = Kit.Obj("Hud").Add<HudPosition>();
		// The HUD gets the camera made at the start and, as its middle, right and left-bottom
		// parts, the timer, pause button and lives.
		hud.mCamera = eye;
		hud.middleHud = game.timerTxt.transform;
		hud.rightHud = game.pauseButton;
		hud.leftBottomHud = lives;

		PlayerSelected players = Kit.Obj("Players").Add<PlayerSelected>();
		players.player1 = Kit.Obj("Player1", players.transform, -6, -1, false);
		players.player2 = Kit.Obj("Player2", players.transform, -6, -1, false);
		players.other1 = Kit.Obj("Other1", players.transform, 6, -1, false);
		players.other2 = Kit.Obj("Other2", players.transform, 6, -1, false);
	}
}
