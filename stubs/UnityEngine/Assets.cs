// Stand-in for the Unity engine, not Unity itself: Resources, PlayerPrefs, Application, sound,
// materials, particles and the splash screen, with only the members that src/ calls and those the
// host and tests need (marked *host*). Nothing is drawn or heard: what plays is recorded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		// A T named after the path when a file of that path, with any extension, lies under the
		// Resources folder beside the build; else null.
		public static T Load<T>(string path) where T : Object, new()
		{
			string dir = Path.Combine(root, Path.GetDirectoryName(path));
			bool found = Directory.Exists(dir) && Directory.EnumerateFiles(dir, Path.GetFileName(path) + ".*").Any();
			return found ? new T { name = path } : null;
		}
	}

	// Kept in one file of key, tab, value lines.
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		// *host and tests*: the file, by default in the working folder.
		public static string path
		{
			get => file;
			set
			{
				file = value;
				prefs = null;
			}
		}

		static Dictionary<string, string> Prefs => prefs ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue)
		{
			return Prefs.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return Prefs.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			return Prefs.TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			Prefs[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Application
	{
		// *host*: the last URL opened.
		public static string lastURL { get; set; }

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
			lastURL = url;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		// *host*: whether the clip plays, and the clips played once since the host last cleared it.
		public bool isPlaying { get; private set; }
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class Material : Object
	{
		public Texture2D mainTexture;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class ParticleSystemRenderer : Renderer
	{
	}

	// Holds its main settings; no particle is drawn.
	public class ParticleSystem : Component
	{
		int maxParticles = 1000;
		float duration = 5f, startLifetime = 5f;

		public MainModule main => new MainModule(this);

		public void Play()
		{
		}

		// Writes through to its system, so a local copy can be set.
		public struct MainModule
		{
			readonly ParticleSystem system;

			internal MainModule(ParticleSystem system)
			{
				this.system = system;
			}

			public int maxParticles
			{
				get => system.maxParticles;
				set => system.maxParticles = value;
			}
			public float duration
			{
				get => system.duration;
				set => system.duration = value;
			}
			public float startLifetime
			{
				get => system.startLifetime;
				set => system.startLifetime = value;
			}
		}
	}
}

namespace UnityEngine.Rendering
{
	public static class SplashScreen
	{
		// The splash takes the first 2 s of game time.
		public static bool isFinished => PlayerLoop.time >= 2f;
	}
}
