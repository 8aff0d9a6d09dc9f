// Stands in for the Unity scene "GameOver": the objects and inspector values that GameOver.cs needs.
using UnityEngine;

static class GameOverScene
{
	public static void Build()
	{
		Kit.MainCamera();
		Kit.Obj("VoiceManager").Add<AudioSource>();
		GameOver over = Kit.Obj("GameOver").Add<GameOver>();
		over.endTalk = new[] { Kit.Clip("endTalk1"), Kit.Clip("endTalk2") };
		over.transition = Kit.Obj("Transition", null, 0, 0, false);
		over.transition.Add<Animator>();
		over.congrats = Kit.Obj("Congrats", null, 0, 2, false);
		over.explosion1 = Kit.Obj("Explosion1", null, -4, 0, false);
		over.explosion2 = Kit.Obj("Explosion2", null, 0, 0, false);
		over.explosion3 = Kit.Obj("Explosion3", null, 4, 0, false);
		Kit.Obj("BackButton", null, -7, 4).Box(1, 1, "Buttons");
	}
}
