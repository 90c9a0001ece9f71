using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the host afresh on its own empty PlayerPrefs file and a fixed seed.
public abstract class Play : IDisposable
{
	protected string screen;

	protected Play()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		StageScript.BetCoinSet(0);
		StageScript.ComboCountSet(0);
		UnityEngine.Random.InitState(1);
		Host.Start();
	}

	public void Dispose()
	{
		File.Delete(PlayerPrefs.path);
	}

	protected string Do(string command)
	{
		return screen = Host.Do(command);
	}

	protected bool Shows(string line)
	{
		return screen.Split('\n').Contains(line);
	}

	protected bool Button(string name)
	{
		return screen.Split('\n').Single(l => l.StartsWith("Buttons:")).Split(' ').Contains(name);
	}

	// Relaunches with the saved Name ARARA, the preset that owns everything.
	protected static void Arara()
	{
		File.AppendAllText(PlayerPrefs.path, "Name\tARARA\n");
		PlayerPrefs.path = PlayerPrefs.path;
		Host.Start();
	}

	// Past the splash to the roulette.
	protected void Roulette()
	{
		Do("wait 2");
		Do("tap Screen");
	}

	protected static GameObject Find(string name)
	{
		return PlayerLoop.roots.Select(r => Find(r.transform, name)).FirstOrDefault(o => o != null);
	}

	static GameObject Find(Transform t, string name)
	{
		if (t.name == name)
		{
			return t.gameObject;
		}
		return Enumerable.Range(0, t.childCount).Select(i => Find(t.GetChild(i), name)).FirstOrDefault(o => o != null);
	}

	protected static float WheelAngle()
	{
		return Find("Roulette").transform.rotation.eulerAngles.z;
	}

	// Taps Start and runs frames until the wheel has stopped, tapping Stop as soon as it shows when
	// asked; returns the game time of the stop. The result is then being shown.
	protected float Spin(bool tapStop = false)
	{
		Do("tap Start");
		float last = -1;
		for (int frame = 0; frame < 1200 && WheelAngle() != last; frame++)
		{
			last = WheelAngle();
			Do("wait 0.0167");
			if (tapStop && Button("Stop"))
			{
				Do("tap Stop");
			}
		}
		return PlayerLoop.time;
	}

	// Waits until the roulette takes a new Start, or has left the scene.
	protected void Settle()
	{
		for (int i = 0; i < 100 && screen.StartsWith("Scene: roulette") && !Button("Start"); i++)
		{
			Do("wait 0.1");
		}
	}

	// The sector that RouletteScript reads off the wheel: nine of 40 degrees, the first from 340 to 19.
	protected static StageScript.BANN_DATA Sector(float angle)
	{
		return (StageScript.BANN_DATA)(((int)angle + 20) / 40 % 9);
	}

	// A seed whose first draw makes MenuScript.GodGameCheck(0) true.
	protected static int GodSeed()
	{
		int seed = 0;
		do
		{
			UnityEngine.Random.InitState(++seed);
		} while (UnityEngine.Random.Range(0, 1000) != 0);
		return seed;
	}
}
