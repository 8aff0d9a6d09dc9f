// The engine's part for the console: it loads the game's scenes on the stand-in player loop and turns typed commands
// into frames, mouse clicks, drags and keys.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	const int MoveFrames = 20, RestFrames = 10;

	public Host()
	{
		PlayerLoop.Register("SplashScreen", SplashScreenScene.Build);
		PlayerLoop.Register("Map", MapScene.Build);
		PlayerLoop.Register("GameOver", GameOverScene.Build);
		PlayerLoop.Register("Gallery", GalleryScene.Build);
		for (int n = 1; n <= 5; n++)
		{
			int stage = n;
			PlayerLoop.Register("Stage" + n, () => StageScene.Build(stage));
		}
	}

	public void Load(string scene)
	{
		PlayerLoop.Begin(scene);
	}

	// wait S | click NAME | drag NAME TARGET | key KEY | where NAME
	public void Run(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		KeyCode key;
		if (words.Length == 0)
		{
			return;
		}
		if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			Frames((int)Math.Round(seconds / PlayerLoop.Step));
		}
		else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out key))
		{
			Input.PressKey(key);
			PlayerLoop.Frame();
		}
		else if (words[0] == "click" && words.Length == 2)
		{
			Click(words[1]);
		}
		else if (words[0] == "drag" && words.Length == 3)
		{
			Drag(words[1], words[2]);
		}
		else if (words[0] == "where" && words.Length == 2)
		{
			Where(words[1]);
		}
		else
		{
			Say("unknown command: " + line.Trim());
		}
	}

	void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			PlayerLoop.Frame();
		}
	}

	// Down over the object for one frame, then up; a UI Button's onClick runs as it is released.
	void Click(string name)
	{
		GameObject target = Find(name);
		if (target == null || !CanPoint())
		{
			return;
		}
		Vector3 point = Camera.main.WorldToScreenPoint(target.transform.position);
		Input.SetMouse(point, true);
		PlayerLoop.Frame();
		Input.SetMouse(point, false);
		Button button = target.GetComponent<Button>();
		if (button != null && target.activeInHierarchy)
		{
			button.onClick.Invoke();
		}
		PlayerLoop.Frame();
	}

	// Down over the object, a move over several frames to the target (an object or a world point x,y), a rest there, the release.
	void Drag(string name, string to)
	{
		GameObject from = Find(name);
		Vector3 end;
		if (from == null || !CanPoint() || !Point(to, out end))
		{
			return;
		}
		Vector3 start = from.transform.position;
		for (int i = 0; i <= MoveFrames + RestFrames; i++)
		{
			Input.SetMouse(Camera.main.WorldToScreenPoint(Vector3.Lerp(start, end, (float)i / MoveFrames)), true);
			PlayerLoop.Frame();
		}
		Input.SetMouse(Camera.main.WorldToScreenPoint(end), false);
		PlayerLoop.Frame();
	}

	void Where(string name)
	{
		GameObject target = Find(name);
		if (target != null)
		{
			Vector3 p = target.transform.position;
			Say(string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.00}, {2:0.00}, {3:0.00}) {4}", target.name, p.x, p.y, p.z, target.activeInHierarchy ? "shown" : "hidden"));
		}
	}

	bool Point(string to, out Vector3 point)
	{
		string[] xy = to.Split(',');
		float x, y;
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
		{
			point = new Vector3(x, y, 0);
			return true;
		}
		GameObject target = Find(to);
		point = target == null ? Vector3.zero : target.transform.position;
		return target != null;
	}

	// The scripts add digits to some names: the start of a name will do.
	GameObject Find(string name)
	{
		GameObject found = PlayerLoop.Objects.FirstOrDefault(o => o.name == name) ?? PlayerLoop.Objects.FirstOrDefault(o => o.name.StartsWith(name, StringComparison.Ordinal));
		if (found == null)
		{
			Say("no object named " + name);
		}
		return found;
	}

	bool CanPoint()
	{
		if (Camera.main == null)
		{
			Say("no camera in this scene");
		}
		return Camera.main != null;
	}

	static void Say(string text)
	{
		PlayerLoop.Output.WriteLine(text);
	}
}
