// The host: does the Unity player's part for the game's scripts. It builds each scene's objects
// and sets the scripts' fields as the Unity scenes would (../shared/scenes.md), runs the player
// loop headless, and turns typed commands into taps:
//   tap NAME, buy N, bet N, hover N, wait S, quit
// After each command it prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	// The buttons of the scene shown, by name, and what a tap on each calls.
	static readonly Dictionary<string, (GameObject obj, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();
	// The cards of the mini-game, in the order they were made.
	static readonly List<GameObject> cards = new List<GameObject>();
	/// <summary>
	/// The Dropdown of the roulette scene, set only while that scene is built; "bet N" writes its
	/// value, and answers that there is no bet list while it is null.
	/// </summary>
	static Dropdown bet;
	/// <summary>
	/// The collection scene's script, which "buy N" needs both to find rows and to call BuyClick;
	/// it is null in every other scene.
	/// </summary>
	static CollectScript collect;
	/// <summary>
	/// canvas is the current scene's root UI object, which "hover" scans; templates is the inactive
	/// holder that Template makes on first use.
	/// </summary>
	static GameObject canvas, templates;
	/// <summary>
	/// The two sources on the load scene's Sound object; Screen reads music's clip, volume and
	/// state, and empties the clips recorded in effects.played.
	/// </summary>
	static AudioSource music, effects;

	/// <summary>
	/// Reads commands until end of input or "quit". Each non-blank command is echoed after "&gt; "
	/// and followed by Do's reply; blank lines print nothing.
	/// </summary>
	public static void Main()
	{
		Start();
		Console.WriteLine(Screen());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length > 0)
			{
				Console.WriteLine("> " + line.Trim());
				Console.WriteLine(Do(line));
			}
		}
	}

	// Starts the game afresh at the scene "load".
	public static void Start()
	{
		// The invariant culture keeps number text such as "1,000,000" and the parsing of "wait
		// 0.3" the same on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scene("load", () => {
			// Two AudioSources sit on one object, and GetComponents returns them in the order
			// given, so the first becomes music and the second effects.
			GameObject sound = new GameObject("Sound", typeof(AudioSource), typeof(AudioSource), typeof(SoundScript));
			AudioSource[] sources = sound.GetComponents<AudioSource>();
			music = sources[0];
			effects = sources[1];
			Script<StageScript>("Stage");
			Script<LoadScript>("Load");
		});
		Scene("title", () => {
			TitleScript s = Script<TitleScript>("Title");
			Button("Screen", null, s.Screen_Click);
			Button("Privacy", null, s.PrivacyClick);
		});
		Scene("roulette", Roulette);
		Scene("menu", () => Script<MenuScript>("Menu"));
		Scene("collect", Collect);
		Scene("ranking", () => { });
		Scene("god", () => Script<GodScript>("God"));
		Scene("game", Game);
		// The calls above only register scenes; loading "load" runs its build, and Step lets the
		// new scene start.
		PlayerLoop.Reset();
		SceneManager.LoadScene("load");
		Step();
	}

	static void Roulette()
	{
		RouletteScript s = Script<RouletteScript>("RouletteScript");
		canvas = s.canvas = UI("Canvas", null);
		s.userPanel = UI("UserPanel", canvas);
		s.userCoinText = UI<Text>("UserCoin", s.userPanel);
		s.lossCoinText = UI<Text>("LossCoin", s.userPanel);
		bet = s.betDropdown = UI<Dropdown>("Bet", canvas);
		// The dropdown's caption and the script's bet text are one Text, so whatever either one
		// writes shows as BetCoin.
		s.betCoinText = bet.captionText = UI<Text>("BetCoin", bet.gameObject);
		s.rltCountText = UI<Text>("RltCount", canvas);
		s.roulette = UI("Roulette", canvas);
		s.backImage = UI<Image>("Back", canvas);
		s.wakuImage = UI<Image>("Waku", canvas);
		s.haneImage = UI<Image>("Hane", canvas);
		s.bannImage = UI<Image>("Bann", canvas);
		s.startBtn = Button("Start", canvas, s.Start_Click);
		s.stopBtn = Button("Stop", canvas, s.Stop_Click);
		s.coinBtn = Button("Coin", canvas, s.Coin_Click);
		s.uraBtn = Button("Ura", canvas, s.Ura_Click);
		Button("Menu", canvas, s.Menu_Click);
		Button("Coll", canvas, s.Coll_Click);
		Button("Rank", canvas, s.Rank_Click);
		s.getEffect = UI("GetEffect", canvas);
		s.getCoinText = UI<Text>("GetCoin", s.getEffect);
		s.getCoinText.fontSize = 100;
		s.bonusText = UI<Text>("Bonus", s.getEffect);
		s.comboText = UI<Text>("Combo", s.getEffect);
		s.countText = UI<Text>("Count", s.getEffect);
		s.coinMaterial = new Material();
		// Particle templates are numbered from 1: CoinParticle1 to 3 and StartParticle1 to 5.
		s.coinParticle = Enumerable.Range(1, 3).Select(i => Particle("CoinParticle" + i)).ToArray();
		s.startParticle = Enumerable.Range(1, 5).Select(i => Particle("StartParticle" + i)).ToArray();
	}

	static void Collect()
	{
		CollectScript s = collect = Script<CollectScript>("CollectScript");
		canvas = s.canvas = UI("Canvas", null);
		// Menu1 and Menu2 each get an Image with a starting sprite, which Screen prints as "Menu1:
		// Stripes/Button/btn1_1" and "Menu2: Stripes/Button/btn1_2".
		Button("Menu1", canvas, s.Menu1_Click, typeof(Image)).GetComponent<Image>().sprite = Resources.Load<Sprite>("Stripes/Button/btn1_1");
		Button("Menu2", canvas, s.Menu2_Click, typeof(Image)).GetComponent<Image>().sprite = Resources.Load<Sprite>("Stripes/Button/btn1_2");
		Button("Back", canvas, s.Back_Click);
		s.collView = UI("CollView", canvas);
		s.collContent = UI("Content", s.collView);
		s.compText = UI<Text>("Comp", canvas);
		// The row template holds an Item image, an Info text and a Button child with its own Info
		// text; "buy N" looks for that Button under the row of Content named N.
		s.collPrefab = Template("Coll", typeof(RectTransform), typeof(Image));
		UI<Image>("Item", s.collPrefab);
		UI<Text>("Info", s.collPrefab);
		UI<Text>("Info", UI("Button", s.collPrefab, typeof(Image)));
		s.buyPanel = UI("BuyPanel", canvas);
		UI<Text>("Info", s.buyPanel);
		UI<Text>("Price", s.buyPanel);
		Button("OK", s.buyPanel, s.Buy_OK_Click);
		Button("NG", s.buyPanel, s.Buy_NG_Click);
		s.effView = UI("EffView", canvas);
		s.effContent = UI("Content", s.effView);
		s.effPrefab = Template("Eff", typeof(RectTransform));
		UI<Image>("Item", s.effPrefab);
		UI<Text>("Info", s.effPrefab);
	}

	static void Game()
	{
		GameScript s = Script<GameScript>("GameScript");
		canvas = s.canvas = UI("Canvas", null);
		s.godText = UI("GodText", canvas);
		s.godPanel = UI("GodPanel", canvas);
		s.okPanel = UI("OkPanel", canvas);
		s.coinText = UI<Text>("Coin", s.okPanel);
		Button("OK", s.okPanel, s.OK_PanelClick_1);
		// Cards are copies of this template; hover finds them later as canvas children that carry
		// an EventTrigger.
		s.godPrefab = Template("card", typeof(RectTransform), typeof(Image));
		s.selParticle = Template("SelParticle");
		s.godParticle = Template("GodParticle");
		s.sparkParticle = Template("SparkParticle");
		s.coinParticle = Particle("CoinParticle");
		s.coinMaterial = new Material();
	}

	// Registers a scene; each build starts with nothing of the last one.
	static void Scene(string name, Action build)
	{
		SceneManager.scenes[name] = () => {
			// Clearing these makes commands act only on the scene just built; for example, after
			// leaving collect, "buy 3" answers "no row 3 here" and cannot reach the old rows.
			buttons.Clear();
			cards.Clear();
			bet = null;
			collect = null;
			canvas = null;
			templates = null;
			build();
		};
	}

	static T Script<T>(string name) where T : MonoBehaviour
	{
		return new GameObject(name, typeof(T)).GetComponent<T>();
	}

	static GameObject UI(string name, GameObject parent, params Type[] types)
	{
		// Every UI object gets a RectTransform first, then any extra components that were asked
		// for.
		GameObject obj = new GameObject(name, types.Prepend(typeof(RectTransform)).ToArray());
		// A null parent leaves the object at the root, where Screen starts its walk; false keeps
		// the local position rather than the world position.
		obj.transform.SetParent(parent?.transform, false);
		return obj;
	}

	static T UI<T>(string name, GameObject parent) where T : Component
	{
		return UI(name, parent, typeof(T)).GetComponent<T>();
	}

	static GameObject Button(string name, GameObject parent, Action click, params Type[] types)
	{
		GameObject obj = UI(name, parent, types);
		// A later button with the same name replaces the earlier one in the dictionary.
		buttons[name] = (obj, click);
		return obj;
	}

	// A template ("prefab") is kept under a hidden holder, only to be copied.
	static GameObject Template(string name, params Type[] types)
	{
		if (templates == null)
		{
			templates = new GameObject("Templates");
			// The holder is inactive, so every template is hidden in the hierarchy: Screen never
			// prints it, and Deliver would refuse it.
			templates.SetActive(false);
		}
		GameObject obj = new GameObject(name, types);
		obj.transform.SetParent(templates.transform, false);
		return obj;
	}

	static GameObject Particle(string name)
	{
		return Template(name, typeof(ParticleSystem), typeof(ParticleSystemRenderer));
	}

	// Runs one frame, and one more after each scene switch, so a new scene has started.
	static void Step()
	{
		// Frame returns true when another frame is needed, as after a scene switch; the loop ends
		// on the first frame that returns false.
		while (PlayerLoop.Frame())
		{
		}
	}

	// Carries out one command and returns what the host says, then the screen.
	public static string Do(string command)
	{
		// Anything other than exactly two words, or a verb that Command rejects, gets the help
		// line; for example "tap" alone, or "bet x".
		string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string said = word.Length == 2 ? Command(word[0], word[1]) : null;
		if (said == null)
		{
			said = "commands: tap NAME, buy N, bet N, hover N, wait S, quit\n";
		}
		return said + Screen();
	}

	static string Command(string verb, string arg)
	{
		if (verb == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		{
			// The rate is sixty frames per second: "wait 0.3" runs 18 frames, "wait 0.0167" runs
			// one, and a negative time runs none.
			for (int i = 0; i < Math.Round(seconds * 60); i++)
			{
				PlayerLoop.Frame();
			}
			return string.Empty;
		}
		if (verb == "tap")
		{
			if (!buttons.TryGetValue(arg, out var button))
			{
				return "no button " + arg + " here\n";
			}
			return Deliver(button.obj, button.click);
		}
		// The arguments of bet, buy and hover must be whole numbers from zero up; anything else
		// returns null, which Do turns into the help line.
		if (!int.TryParse(arg, out int n) || n < 0)
		{
			return null;
		}
		if (verb == "bet")
		{
			return bet == null ? "no bet list here\n" : Deliver(bet.gameObject, () => bet.value = n);
		}
		if (verb == "buy")
		{
			// The null-conditional steps make a missing collection scene or a missing row give the
			// "no row" reply.
			Transform row = collect?.collContent.transform.Find(n.ToString());
			GameObject buy = row?.Find("Button").gameObject;
			return buy == null ? "no row " + n + " here\n" : Deliver(buy, () => collect.BuyClick(buy));
		}
		if (verb == "hover")
		{
			// New EventTrigger children are appended and never reordered, so a card keeps its
			// index even after others are gone; the scan reruns on every hover to catch cards made
			// since the last one.
			for (int i = 0; canvas != null && i < canvas.transform.childCount; i++)
			{
				GameObject obj = canvas.transform.GetChild(i).gameObject;
				if (obj.GetComponent<EventTrigger>() != null && !cards.Contains(obj))
				{
					cards.Add(obj);
				}
			}
			// A card detached from its parent stays in the list to hold the numbering, but it can
			// no longer be hovered.
			if (n >= cards.Count || cards[n].transform.parent == null)
			{
				return "no card " + n + " here\n";
			}
			// The hover sends a pointer-enter event, with a fresh BaseEventData, to the card's
			// EventTrigger.
			return Deliver(cards[n], () => cards[n].GetComponent<EventTrigger>().OnPointerEnter(new BaseEventData()));
		}
		return null;
	}

	// A hidden object, itself or through a parent, takes no tap.
	static string Deliver(GameObject obj, Action action)
	{
		// activeInHierarchy is false if the object or any of its ancestors is inactive.
		if (!obj.activeInHierarchy)
		{
			return obj.name + " is hidden\n";
		}
		action();
		Step();
		return string.Empty;
	}

	// The screen in plain lines. Sounds and the URL are those since the last screen.
	public static string Screen()
	{
		// Lines come in a fixed order: the scene, then visible texts and images, the buttons and
		// the music, then sounds and URL only when there are any.
		List<string> lines = new List<string> { "Scene: " + SceneManager.activeScene };
		foreach (GameObject root in PlayerLoop.roots)
		{
			Show(root.transform, lines);
		}
		// Only buttons active in the hierarchy are listed, in dictionary order.
		lines.Add("Buttons: " + string.Join(" ", buttons.Where(b => b.Value.obj.activeInHierarchy).Select(b => b.Key)));
		lines.Add("Music: " + (music.clip?.name ?? "-") + " " + music.volume + (music.isPlaying ? " playing" : " stopped"));
		// Clearing after printing means each sound appears in exactly one screen; a second Screen
		// call straight after would show none.
		if (effects.played.Count > 0)
		{
			lines.Add("Sounds: " + string.Join(" ", effects.played.Select(c => c?.name ?? "-")));
			effects.played.Clear();
		}
		if (Application.lastURL != null)
		{
			lines.Add("URL: " + Application.lastURL);
			Application.lastURL = null;
		}
		return string.Join("\n", lines);
	}

	static void Show(Transform t, List<string> lines)
	{
		// An inactive object hides its whole subtree, so the walk from the roots prints only what
		// is active in the hierarchy.
		if (!t.gameObject.activeSelf)
		{
			return;
		}
		Text text = t.GetComponent<Text>();
		if (text != null)
		{
			// Line breaks become a literal backslash-n so each text stays on one line, as in
			// "Coin: Get\n20,000,000,000".
			lines.Add(t.name + ": " + text.text.Replace("\n", "\\n"));
		}
		Image image = t.GetComponent<Image>();
		if (image != null)
		{
			lines.Add(t.name + ": " + (image.sprite?.name ?? "-"));
		}
		for (int i = 0; i < t.childCount; i++)
		{
			Show(t.GetChild(i), lines);
		}
	}
}
