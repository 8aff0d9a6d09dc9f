// Stand-in for Unity's sound, animation, text, sprites and movies: what a player would see or hear is printed.
using System;

namespace UnityEngine
{
	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Component
	{
		float level = 1;

		public float volume
		{
			get { return level; }
			set { level = Math.Clamp(value, 0f, 1f); }
		}

		public void PlayOneShot(AudioClip clip)
		{
			PlayerLoop.Print(name + " plays sound " + clip.name);
		}
	}

	public class Animator : Component
	{
		public void Play(string stateName)
		{
			PlayerLoop.Print(name + " plays animation " + stateName);
		}
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		string shown = "";

		public string text
		{
			get { return shown; }
			set
			{
				if (shown != value)
				{
					PlayerLoop.Print(name + " text " + value);
				}
				shown = value;
			}
		}
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	// There is no video device: the movie is named.
	public static class Handheld
	{
		/// <summary>
		/// Background colour and control mode are ignored, unlike Unity.
		/// </summary>
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			PlayerLoop.Print("movie " + path);
		}
	}
}
