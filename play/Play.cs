// The player: the host's part that Unity plays for the game. It builds each scene's objects with
// their inspector fields and button wiring, starts with Intro, runs frames and takes typed commands.
// Art is blank placeholder sprites and textures.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Play
{
	static readonly Dictionary<GameObject, Action> handlers = new Dictionary<GameObject, Action>();

	public static void Main() => Run(Console.In, Console.Out);

	/// <summary>Starts the game in the current folder and plays the commands until quit or the end of input.</summary>
	public static void Run(TextReader input, TextWriter output)
	{
		SceneManager.output = output;
		Application.persistentDataPath = Directory.GetCurrentDirectory();
		Input.mouseHeld = false;
		Register("Intro", BuildIntro);
		Register("Start", BuildStart);
		Register("MenuKraina", BuildMenuKraina);
		Register("MenuPoziom", BuildMenuPoziom);
		Register("MenuPreferencje", BuildMenuPreferencje);
		Register("Poziom", BuildPoziom);
		Register("End", BuildEnd);
		SceneManager.Begin("Intro");
		for (string line; (line = input.ReadLine()) != null && Command(line);)
		{
		}
	}

	static void Register(string scene, Action build) => SceneManager.Register(scene, () =>
	{
		SceneManager.output.WriteLine("scene " + scene);
		handlers.Clear();
		build();
	});

	/// <summary>Plays one command; false once the game has ended.</summary>
	public static bool Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", words.Skip(1));
		switch (words.FirstOrDefault())
		{
			case "wait":
				for (int i = (int)Math.Round(Number(words[1]) / SceneManager.step); i > 0 && !SceneManager.ended; i--)
					SceneManager.Frame();
				break;
			case "click":
				Click(rest);
				break;
			case "touch":
				Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				Input.mouseHeld = true;
				SceneManager.Frame();
				break;
			case "release":
				Input.mouseHeld = false;
				SceneManager.Frame();
				break;
			case "show":
				foreach (GameObject o in SceneManager.Objects)
					SceneManager.output.WriteLine(Describe(o));
				break;
			case "quit":
				return false;
			case null:
				break;
			default:
				SceneManager.output.WriteLine("unknown command " + words[0]);
				break;
		}
		if (SceneManager.ended)
			SceneManager.output.WriteLine("quit");
		return !SceneManager.ended;
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>NAME, or NAME VALUE where VALUE sets a Scrollbar's value first.</summary>
	static void Click(string rest)
	{
		GameObject target = GameObject.Find(rest);
		string value = null;
		int space = rest.LastIndexOf(' ');
		if (target == null && space > 0)
		{
			target = GameObject.Find(rest.Substring(0, space));
			value = rest.Substring(space + 1);
		}
		if (target == null || !Clickable(target))
			SceneManager.output.WriteLine("no " + rest);
		else
		{
			if (value != null)
				target.GetComponent<Scrollbar>().value = Number(value);
			handlers.GetValueOrDefault(target)?.Invoke();
		}
		SceneManager.Frame();
	}

	static bool Clickable(GameObject o) =>
		o.GetComponent<Button>()?.enabled != false && o.GetComponent<EventTrigger>()?.enabled != false && o.GetComponent<Image>()?.enabled != false;

	static string Describe(GameObject o)
	{
		List<string> parts = new List<string>();
		if (o.GetComponent<Text>() is Text text)
			parts.Add(text.enabled ? "text \"" + text.text + "\"" : "text hidden");
		if (o.GetComponent<Image>() is Image image)
			parts.Add(image.enabled ? ("image shown " + (image.overrideSprite ?? image.sprite)?.name).TrimEnd() : "image hidden");
		if (o.GetComponent<Button>() is Button button)
			parts.Add("button " + (button.enabled ? "on" : "off"));
		if (o.GetComponent<EventTrigger>() is EventTrigger trigger)
			parts.Add("trigger " + (trigger.enabled ? "on" : "off"));
		if (o.GetComponent<AudioSource>() is AudioSource audio)
			parts.Add("audio " + (audio.enabled ? "on" : "off") + (audio.isPlaying ? " playing" : ""));
		if (o.GetComponent<Renderer>() is Renderer renderer && renderer.enabled)
		{
			Vector3 p = renderer.transform.position, corner = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 0));
			parts.Add(string.Format(CultureInfo.InvariantCulture, "at {0:F0},{1:F0}", (p.x / corner.x + 1) / 2 * Screen.width, (p.y / corner.y + 1) / 2 * Screen.height));
		}
		return o.name + (parts.Count > 0 ? ": " + string.Join(", ", parts) : "");
	}

	static GameObject Make(string name, Transform parent = null)
	{
		GameObject o = new GameObject(name);
		o.transform.SetParent(parent);
		return o;
	}

	static GameObject Clicks(string name, Action handler, Transform parent = null)
	{
		GameObject o = Make(name, parent);
		handlers[o] = handler;
		return o;
	}

	static GameObject Pressable(string name, Action handler, Transform parent = null)
	{
		GameObject o = Clicks(name, handler, parent);
		o.AddComponent<Button>();
		return o;
	}

	static Image Picture(string name, bool shown = true, Sprite sprite = null)
	{
		Image image = Make(name).AddComponent<Image>();
		image.enabled = shown;
		image.sprite = sprite;
		return image;
	}

	static Text Label(string name, Transform parent = null) => Make(name, parent).AddComponent<Text>();

	static Sprite Blank(string name, int width = 1, int height = 1) => new Sprite(name, new Texture2D(width, height));

	/// <summary>A world's or level's button: Image, EventTrigger and Animator.</summary>
	static GameObject MenuButton(int number, Action handler)
	{
		GameObject o = Clicks("Button " + number, handler);
		o.AddComponent<Image>().sprite = Blank("Button" + number);
		o.AddComponent<EventTrigger>();
		o.AddComponent<Animator>();
		return o;
	}

	static void BuildIntro()
	{
		Make("Intro").AddComponent<Intro>().timeToDisplayImage = 2;
		GameObject sound = Make("SoundHolder");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<MenuMusic>();
	}

	static void BuildStart()
	{
		Startowe start = Make("Startowe").AddComponent<Startowe>();
		Pressable("ButtonPlay", start.LoadLevel);
		Pressable("ButtonPrefs", start.LoadResetLevel);
		Pressable("ButtonDevelop", start.LoadDevelop);
		Pressable("ButtonExit", start.ExitGame);
	}

	static void BuildMenuKraina()
	{
		Text score = Label("TextScore", Make("Canvas").AddComponent<Canvas>().transform);
		menu_krain menu = Make("menu_krain").AddComponent<menu_krain>();
		menu.score = score;
		for (int k = 1; k <= 9; k++)
		{
			int world = k;
			MenuButton(k, () => menu.LoadLevel(world)).AddComponent<ObslugaButtonow>();
			Picture("ImageZakrycie " + k);
		}
		Clicks("Button Prefs", menu.LoadResetLevel).AddComponent<ObslugaButtonow>();
		Picture("ImageLoading", false);
		Pressable("ButtonExit", menu.ExitGame);
	}

	static void BuildMenuPoziom()
	{
		Label("TextScore", Make("Canvas").AddComponent<Canvas>().transform);
		menu_poziomow menu = Make("menu_poziomow").AddComponent<menu_poziomow>();
		menu.StarSpriteOne = Blank("Star1");
		menu.StarSpriteTwo = Blank("Star2");
		menu.StarSpriteThree = Blank("Star3");
		Clicks("ScrollbarTYP", menu.ChangeTYP).AddComponent<Scrollbar>();
		Label("TextTYP");
		Label("TextPunkty");
		Picture("ImagePlansza 1", true, Blank("Plansza", 482, 770));
		for (int k = 1; k <= 9; k++)
		{
			int level = k;
			MenuButton(k, () => menu.LoadLevel(level));
			Picture("ImageGwiazdki " + k);
			Picture("ImageZakrycie " + k, true, Blank("Zakrycie"));
		}
		Picture("ImageLoading", false);
		Pressable("ButtonExit", menu.ExitGame);
	}

	static void BuildMenuPreferencje()
	{
		menu_preferencje menu = Make("menu_preferencje").AddComponent<menu_preferencje>();
		menu.Pytanie = Picture("Pytanie", false, Blank("Pytanie"));
		menu.Pytanie.gameObject.AddComponent<ObslugaButtonow>();
		menu.tak = Pressable("tak", () => menu.ClosePytanie(2)).GetComponent<Button>();
		menu.nie = Pressable("nie", () => menu.ClosePytanie(1)).GetComponent<Button>();
		menu.tak.gameObject.AddComponent<Image>().enabled = false;
		menu.nie.gameObject.AddComponent<Image>().enabled = false;
		menu.muzykaTN = Picture("muzykaTN", true, Blank("Off"));
		menu.efektyTN = Picture("efektyTN", true, Blank("Off"));
		Pressable("Button 1", () => menu.SwitchButton(menu.muzykaTN.gameObject));
		Pressable("Button 2", () => menu.SwitchButton(menu.efektyTN.gameObject));
		Pressable("Button 3", menu.ResetUstawien);
		Pressable("Button 4", menu.OpenFacebookPage);
		Pressable("Button 5", menu.OpenGooglePage);
		Pressable("Button 6", null);
		Pressable("ButtonExit", menu.ExitGame);
	}

	static void BuildPoziom()
	{
		GameObject plane = Make("PlaneDraw");
		RuchMyszki game = plane.AddComponent<RuchMyszki>();
		plane.AddComponent<Renderer>().meshSize = new Vector3(10, 0, 10);
		Make("LewyGorny", plane.transform).transform.position = new Vector3(-3.125f, 5, 0);
		Make("PrawyDolny", plane.transform).transform.position = new Vector3(3.125f, -5, 0);
		Make("PlaneSource").AddComponent<Renderer>().meshSize = new Vector3(10, 0, 10);
		Make("PlanePodsumowanie").AddComponent<Renderer>().meshSize = new Vector3(1, 1, 1);

		// The quill starts below the view, so that it meets nothing before the first touch.
		game.Quill = Make("Quill");
		game.Quill.transform.position = new Vector3(0, -20, 0);
		game.Quill.AddComponent<Collider>().radius = 0.1f;
		game.Quill.AddComponent<Rigidbody>();

		GameObject point = Make("Punkt");
		point.AddComponent<Renderer>().meshSize = new Vector3(0.5f, 0.5f, 0.5f);
		point.AddComponent<Collider>().radius = 0.25f;
		point.AddComponent<ObslugaPunktu>();
		SceneManager.MakePrefab(point);
		game.Punkty = point.transform;

		Picture("ImageGwiazdki");
		Picture("ImagePomoc1", true, Blank("Pomoc1"));
		Picture("ImagePomoc2", true, Blank("Pomoc2"));
		Picture("ImageLoading", true, Blank("Loading")).gameObject.AddComponent<Animator>();
		game.ImagePodWzor = Picture("ImagePodWzor", true, Blank("PodWzor", 160, 256));
		game.ImagePodWynik = Picture("ImagePodWynik", true, Blank("PodWynik", 160, 256));

		game.Pisanie = Make("Pisanie").AddComponent<Canvas>();
		Transform canvas = game.Pisanie.transform;
		for (int i = 1; i <= 5; i++)
			Label("TextZegar0" + i, canvas);
		foreach (string name in new[] { "TextPodCzasV", "TextPodRazemV", "TextPodPunktyV", "TextPodPunktyNapis", "TextPodCompare", "TextPodButtonAgain", "TextPodButtonBack" })
			Label(name, canvas);
		Pressable("ButtonBack", game.BackToMainMenu, canvas);
		Pressable("ButtonAgain", game.RestartLevel, canvas).AddComponent<ObslugaButtonow>();
		GameObject forward = Pressable("ButtonFoward", game.NextLevel, canvas);
		forward.AddComponent<Image>().sprite = Blank("Foward");
		forward.AddComponent<ObslugaButtonow>();
		Pressable("ButtonMenu", game.LoadStartMenu, canvas);
		Make("Main Camera").AddComponent<Camera>();

		game.sourceTexture = new Texture2D(320, 512);
		game.wzorTexture = new Texture2D(320, 512);
		game.podsumowanieTexture = new Texture2D(160, 256);
		game.rozmiar = 1;
		game.pedzel = 0.01f;
		game.pedzelK = new Color(0.15f, 0.05f, 0.05f, 1);
		game.testowa_plansza = 1;
		game.OneStarSprite = Blank("Star1");
		game.TwoStarSprite = Blank("Star2");
		game.ThreeStarSprite = Blank("Star3");
	}

	static void BuildEnd()
	{
		Koniec end = Make("Koniec").AddComponent<Koniec>();
		end.score = Label("TextScore");
		Pressable("ButtonBack", end.BackToMainMenu);
		Pressable("ButtonStart", end.LoadStartMenu);
	}
}
