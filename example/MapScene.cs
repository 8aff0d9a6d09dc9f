// Stands in for the Unity scene "Map": the objects and inspector values that Map.cs needs.
using UnityEngine;

static class MapScene
{
	public static void Build()
	{
		Kit.MainCamera();
		Kit.Obj("MusicManager").Add<AudioSource>();
		Kit.Obj("SfxManager").Add<AudioSource>();
		Map map = Kit.Obj("Map").Add<Map>();
		map.confirmSound = Kit.Clip("confirm");
		map.transition = Kit.Obj("Transition", null, 0, 0, false);
		map.transition.Add<Animator>();
		map.loadingIcon = Kit.Obj("LoadingIcon", null, 0, 0, false);
		map.allStarsTxt = Kit.Obj("AllStars", null, 7, 4).Add<TextMesh>();
		map.allStarsTxt.transform.Add<Renderer>();
		map.backScreenButton = Kit.Obj("BackButton", null, -7, 4).Box(1, 1, "Buttons");
		map.stagesList = new Transform[5];
		map.stageTitles = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			// Stage buttons sit at x = 3i - 6, that is -6, -3, 0, 3 and 6, each a 2 by 2 box on
			// the Buttons layer.
			map.stagesList[i] = Kit.Obj("Stage" + (i + 1), null, 3 * i - 6, 0).Box(2, 2, "Buttons");
			// Each stage holds a hidden child named star, one unit above it; the titles start
			// hidden below the row.
			Kit.Obj("star", map.stagesList[i], 0, 1, false);
			map.stageTitles[i] = Kit.Obj("Title" + (i + 1), null, 0, -3, false);
		}
	}
}
