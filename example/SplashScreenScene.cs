// Stands in for the Unity scene "SplashScreen": the objects and inspector values that SplashScreen.cs needs.
static class SplashScreenScene
{
	public static void Build()
	{
		Kit.MainCamera();
		SplashScreen splash = Kit.Obj("SplashScreen").Add<SplashScreen>();
		splash.fade = Kit.Obj("Fade", null, 0, 0, false);
		splash.logos = Kit.Obj("Logos", null, 0, 0, false);
	}
}
