// Stand-in for Unity's scene loading, PlayerPrefs and UI buttons.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}
	}

	// Kept in a key=value text file in the working folder, as Unity keeps them between runs.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0].Trim(), p => int.Parse(p[1])) : new Dictionary<string, int>();
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			Values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			// The file is written on every set here, whereas Unity writes its prefs on quit or on
			// PlayerPrefs.Save.
			Save();
			PlayerLoop.Print("saved " + key + " = " + value);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	// The load happens at the end of the frame.
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			PlayerLoop.LoadScene(sceneName);
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = PlayerLoop.sceneName };
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			event Action listeners;

			public void AddListener(Action call)
			{
				listeners += call;
			}

			public void Invoke()
			{
				listeners?.Invoke();
			}
		}
	}
}
