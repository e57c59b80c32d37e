/*
 * Runs one drawing level on a textured plane. Start reads the level's cubic Bézier curves from the
 * "poziomy" text resource, places route point objects and draws a red reference copy of the route
 * into ImagePodWzor's sprite texture. It also queues jittered brush strokes, which Update paints
 * onto the pattern plane a few at a time. After that, Update turns mouse or touch input into
 * normalized canvas coordinates, remaps them through Prezydent.typ_ruchu and paints on the
 * player's texture, while a countdown runs and the pattern is erased along the route. The field
 * koniec drives the stages, and podsumowanieAnimacja sequences the summary, which tallies time and
 * route points, scores the drawing by correlating alpha channels and shows stars; the button
 * handlers then store the best result in Prezydent and load another scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Expects a Renderer and child objects named LewyGorny and PrawyDolny on this object, and looks up
/// PlaneSource, PlanePodsumowanie, ImageGwiazdki, ImagePomoc1, ImagePomoc2 and ImageLoading by
/// name; if any of them is absent, Awake, Start or Update throws a NullReferenceException.
/// </summary>
public class RuchMyszki : MonoBehaviour
{
	/// <summary>
	/// Ratio of the canvas plane's z scale to its x scale, applied in Start after the x scale has
	/// been fitted to the screen.
	/// </summary>
	private const float proporcje = 1.6f;

	public Texture2D sourceTexture;
	public Texture2D wzorTexture;
	public Texture2D podsumowanieTexture;
	/// <summary>
	/// Fraction of the viewport width the canvas plane spans; 0.8 leaves a 0.1 margin on each side,
	/// matching the viewport points measured in Start.
	/// </summary>
	public float rozmiar;
	/// <summary>
	/// Brush radius as a fraction of the player texture's width; on a 512-pixel texture, 0.02 gives
	/// a BrushR of 10.24 pixels.
	/// </summary>
	public float pedzel;
	/// <summary>
	/// Colour of the player's strokes; StartGry fills the canvas with it at zero alpha, and
	/// SkalujImageToImage paints the scaled copy in it.
	/// </summary>
	public Color pedzelK;

	public Drawing.Samples	AntiAlias = Drawing.Samples.Samples4;

	public GameObject Quill;

	// punkty trasy
	public Transform	Punkty;//prefab w Resources
	public int		PunktNaTrasie = 0; //do tworzenia unikalnych nazw
	/// <summary>
	/// Set in Start to the number of route point objects created; the summary's point tally stops
	/// at this count.
	/// </summary>
	public int		PunktyNaTrasie = 0; //bedzie ile punktow sie ma pojawic;	podywidowane na zielony start i pomiedzy

	// podsumowanie
	public int		podsumowanieAnimacja = 0; //dla animacji w podsumowaniu
	/// <summary>
	/// Canvas whose Text and Button children are collected and indexed by name in Start.
	/// </summary>
	public Canvas	Pisanie;
	/// <summary>
	/// -1 means the countdown has not begun. This class only ever resets it; once it holds a
	/// realtimeSinceStartup value, Update starts the countdown, hides the help images and erases
	/// the route.
	/// </summary>
	public float	CzasStart = -1;	// start czasu po tym jak litera juz na kursorze
	/// <summary>
	/// Game state: -2 until Start finishes, -1 while the pattern strokes are revealed, 0 during
	/// play, and any positive value shows the summary; Update sets it to 2 when the time runs out.
	/// </summary>
	public int		koniec = -2;	//takie dziwne poniewaz latwiej mi tak bylo testowac ;-)

	// porownanie
	public UnityEngine.UI.Image ImagePodWzor;
	/// <summary>
	/// Receives the downsampled player canvas in summary phase 4, while ImagePodWzor holds the red
	/// route drawn in Start; both sprite textures are written in place.
	/// </summary>
	public UnityEngine.UI.Image ImagePodWynik;

	public Sprite OneStarSprite;  // zolta
	public Sprite TwoStarSprite;  // gold
	public Sprite ThreeStarSprite;  // zielona

	//	kolory
	private int[] kostka = new int[]{2,-5,3,-1,
		7,-4,2,-7,2,-6,8,-3,9,-8,
		7,-4,3,-2,6,-5,2,-9,7,-5,
		8,-3,4,-2,7,-9,4,-1};

	/// <summary>
	/// Fixed capacities: each curve adds 40 strokes to Rysowanie and roughly its pixel length plus
	/// one samples to PunktyCLS, and each "cls" curve adds two chords to PunktyPOD. A level that
	/// goes beyond these sizes throws an index exception in Start.
	/// </summary>
	KrzywaB[] KrzywePlanszy = new KrzywaB[1000];
	TablicaLinii[] Rysowanie = new TablicaLinii[10000];
	PunktyCLR[] PunktyCLS = new PunktyCLR[10000];
	DwaPunkty[] PunktyPOD = new DwaPunkty[1000];
	/// <summary>
	/// Palette of ten stroke colours filled in Awake; each reveal stroke picks one of them at
	/// random.
	/// </summary>
	Color32[] kolory = new Color32[10];

	//	reszta zmiennych
	private UnityEngine.UI.Text[]	CanvasNapisy;	// tablica obiektow napisow z Canvasa
	private UnityEngine.UI.Button[]	CanvasButtons;	// tablica obiektow button z Canvasa
	/// <summary>
	/// Route length in texture pixels divided by 100, i.e. 100 pixels per second; it sets the
	/// erasing speed and feeds PlanszaMaTrwac.
	/// </summary>
	private float PlanszaCzas;						// czas trwania wzoru
	private float CzasAnimPodsumowania;				// wykorzystanie czasu do animacji
	/// <summary>
	/// Step counter reused by each summary phase: tallied seconds, then the route point index, then
	/// the percentage shown.
	/// </summary>
	private int	AnimacjaPodsumowaniaFaza;			// jakis znacznik w trakcie animacji w podsumowaniu
	private string PopCzasText;						// zapamietywanie poprzedniego czasu

	private Texture2D baseTexture;
	private Texture2D base_wzorTexture;
	private Texture2D base_PodsumowanieTexture;

	private GameObject Wzor;
	private GameObject Podsumowanie;

	private float EkranW;
	private float EkranH;

	private float BrushR;

	private float PlutnoW = 0;
	private float PlutnoH = 0;

	/// <summary>
	/// Index into kostka; it advances once per erased sample and wraps back to 0 after 30.
	/// </summary>
	private int	kostkaL = 0;

	/// <summary>
	/// Normalized canvas positions of the current drag; Vector2.zero means no drag, so a zero
	/// dragPre makes the next stroke start where the touch lands.
	/// </summary>
	private Vector2 dragStart = Vector2.zero;
	private Vector2 dragEnd = Vector2.zero;
	private Vector2 dragPre = Vector2.zero;
	/// <summary>
	/// Number of queued reveal strokes in Rysowanie; pktANIM walks up to it.
	/// </summary>
	private int RysowanieIle = 0;

	private int KrzywePlanszyIle = 0;

	/// <summary>
	/// Count of route samples in PunktyCLS, not including the zero sentinel that follows them.
	/// </summary>
	private int punktowCLS = 0;
	/// <summary>
	/// Highest route sample index already erased.
	/// </summary>
	private int	czyste_pop = 0;

	/// <summary>
	/// Allowed play time in seconds: (PlanszaCzas + 1) * (1.4 - Kraina / 20).
	/// </summary>
	private float PlanszaMaTrwac;

	private Vector2 PunktA1;
	private Vector2 PunktA2;
	private Vector2 PunktP1;
	private Vector2 PunktP2;

	private GameObject go_stars;

	private UnityEngine.UI.Image[] EkranySuma;
	private Texture2D EkranSuma;

	/// <summary>
	/// Number of chords stored in PunktyPOD from the "cls" resource.
	/// </summary>
	private int	pktPOD = 0;

	private float PodsumowanieCzas = 0;
	private int PodsumowaniePunktyRazem = 0;

	/// <summary>
	/// Indexes into CanvasNapisy of the summary's time, points and total texts, found by name in
	/// Start; a text that is absent leaves its index at 0.
	/// </summary>
	private int NapisPodsumowanieCzas = 0;
	private int NapisPodsumowaniePunkty = 0;
	private int NapisPodsumowaniePunktyRazem = 0;

	private UnityEngine.UI.Image Imagewzor;
	private UnityEngine.UI.Image Imagepaint;

	/// <summary>
	/// Final drawing score in the range 0..1, set in summary phase 4; the button handlers compare
	/// it with the star thresholds, and it stays 0 until that phase runs.
	/// </summary>
	private float procentP = 0.0f;
	private float RuchProcent;
	/// <summary>
	/// Indexes into CanvasButtons, found by name in Start; a button that is absent leaves its index
	/// at 0.
	/// </summary>
	private int buttonBack;
	private int buttonAgain;
	private int buttonFoward;
	private int buttonMenu;
	private int poziom;
	private int load_poziom = 0;

	/// <summary>
	/// Next stroke in Rysowanie to paint during the reveal.
	/// </summary>
	private int pktANIM = 0;
	public int testowa_plansza;

	/// <summary>
	/// Set when the one-star threshold is first reached, so the button animation runs only once.
	/// </summary>
	private int zaliczony;

	private Sprite[] textury;
	private UnityEngine.UI.Image s1;
	private UnityEngine.UI.Image s2;
	private UnityEngine.UI.Image s3;

	void Awake()
	{
		Quill.SetActive (false);
		// Clears the wzorTexture asset itself; Start copies it afterwards, so the pattern copy
		// begins transparent.
		CzyscImage (wzorTexture, new Color (0, 0, 0, 0));
		// Test mode forces Kraina 0 and the level set in the inspector, and sets devel so Update
		// does not overwrite typ_ruchu.
		if (Prezydent.testowe == 1) {
			Prezydent.Kraina = 0;
			Prezydent.Poziom = testowa_plansza;
			Prezydent.devel = 1;
		}

		// Screen width and height in world units, which Update uses to clamp and normalize input.
		EkranW = Vector3.Distance (Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, 0)), Camera.main.ViewportToWorldPoint (new Vector3 (1, 0, 0)));
		EkranH = Vector3.Distance (Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, 0)), Camera.main.ViewportToWorldPoint (new Vector3 (0, 1, 0)));
		CzasStart = -1;
		PunktNaTrasie = 0;
		czyste_pop = 0;
		koniec = -2;

		pktANIM = 0;

		podsumowanieAnimacja = 0;
		AnimacjaPodsumowaniaFaza = 0;

		// Level number used to find the "lvl" header, nine per Kraina: Kraina 1 with Poziom 3
		// gives 12 and the header "lvl0012".
		load_poziom = Prezydent.Kraina * 9 + Prezydent.Poziom ;

		// kolory
		kolory [0] = ToColor32 (0x5d0000ff);
		kolory [1] = ToColor32 (0x752425ff);
		kolory [2] = ToColor32 (0x7e3b24ff);
		kolory [3] = ToColor32 (0x855023ff);
		kolory [4] = ToColor32 (0x793611ff);
		kolory [5] = ToColor32 (0x490f00ff);
		kolory [6] = ToColor32 (0x5b300aff);
		kolory [7] = ToColor32 (0x613712ff);
		kolory [8] = ToColor32 (0x4d0000ff);
		kolory [9] = ToColor32 (0x6b0009ff);

		// The stars image stays hidden until the summary's percentage passes Stars1.
		go_stars = GameObject.Find ("ImageGwiazdki");
		go_stars.GetComponent<Image> ().enabled = false;

		zaliczony = 0;

		// ukryj pomoc
		if (load_poziom == 1) {
			GameObject.Find ("ImagePomoc1").GetComponent<Image> ().enabled = true;
			GameObject.Find ("ImagePomoc2").GetComponent<Image> ().enabled = true;
		} else {
			GameObject.Find ("ImagePomoc1").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ImagePomoc2").GetComponent<Image> ().enabled = false;
		}

	}

	// Use this for initialization
	void Start()
	{
		// Working copy of the source texture, so painting never changes the asset; this copy is
		// the player's canvas.
		baseTexture = Instantiate (sourceTexture);

    	Renderer rend = GetComponent<Renderer>();
		rend.enabled = true;
		rend.sharedMaterial.SetTexture(0, baseTexture);

    	transform.position = new Vector3(0, 0, 0);
    	transform.localEulerAngles = new Vector3(90f, -90f, 90f);

    	// World width of the middle rozmiar fraction of the viewport. The plane's x scale is set
    	// so its rendered width matches this, and z then follows by proporcje.
    	float sourceSize = Vector3.Distance(Camera.main.ViewportToWorldPoint(new Vector3((1f - rozmiar) / 2f, 0f, 0f)), Camera.main.ViewportToWorldPoint(new Vector3(1f - ((1f - rozmiar) / 2f), 0f, 0f)));

		float size = rend.bounds.size.x;
		Vector3 scale = transform.localScale;
		scale.x = sourceSize * scale.x / size;
		scale.z = scale.x * proporcje;
		transform.localScale = scale;

		BrushR = baseTexture.width * pedzel;

		// The corner markers give the canvas's world width and height, which are used to map
		// normalized coordinates to world positions for route points and the quill.
		GameObject LG = transform.Find ("LewyGorny").gameObject;
		GameObject PD = transform.Find ("PrawyDolny").gameObject;

		Vector3 Start = new Vector3 (LG.transform.position.x, 0, 0);
		Vector3 stop = new Vector3 (PD.transform.position.x, 0, 0);
		PlutnoW = Vector3.Distance (Start, stop);

		Start = new Vector3 (0, LG.transform.position.y, 0);
		stop = new Vector3 (0, PD.transform.position.y, 0);
		PlutnoH = Vector3.Distance (Start, stop);

		//omomjeniu
		Wzor = GameObject.Find ("PlaneSource");
		Wzor.transform.localScale = transform.localScale;
		Wzor.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 1);

		base_wzorTexture = Instantiate (wzorTexture);

		rend = Wzor.GetComponent<Renderer>();
		rend.enabled = true;
		rend.sharedMaterial.SetTexture(0, base_wzorTexture);

		// Clears the reference image that the red route lines are drawn onto.
		CzyscImage (ImagePodWzor.sprite.texture, new Color (0, 0, 0, 0));

		// trasa
		TextAsset bindData = Resources.Load("poziomy") as TextAsset;
		string[] Punkty_plik = bindData.text.Split("\n"[0]);
		Vector3 Pozycja_dwa = Vector3.zero;
		bool flaga = false;
		List<Vector2> PunktyKrzywej = new List<Vector2>();
		for (int wiersz = 0; wiersz < Punkty_plik.Length-1; wiersz++) {
			// Any header line ends collection for the previous level.
			if (Punkty_plik [wiersz].Trim ().Substring (0, 3) == "lvl") {
				flaga = false;
			}
			// flaga keeps collecting data lines after the matching header.
			if ((Punkty_plik [wiersz].Trim () == "lvl" + load_poziom.ToString ("0000")) || flaga) {
				if (Punkty_plik [wiersz].Trim () != "lvl9999") {
					// On the header line itself, step forward to the first data line.
					if (!flaga) {
						wiersz++;
					}
					string[] Punkty_dwa = Punkty_plik [wiersz].Split (',');

					// Values are read in pairs as invariant-culture floats; an odd count throws on
					// the missing y.
					for (int i = 0; i < Punkty_dwa.Length; i += 2) {
						PunktyKrzywej.Add (new Vector2 (float.Parse (Punkty_dwa [i].Trim (), System.Globalization.CultureInfo.InvariantCulture), float.Parse (Punkty_dwa [i + 1].Trim (), System.Globalization.CultureInfo.InvariantCulture)));
					}
					flaga = true;
				}
			}

		}

		Vector2 bP1 = new Vector2 ();
		Vector2 bP2 = new Vector2 ();
		Vector2 bA1 = new Vector2 ();
		Vector2 bA2 = new Vector2 ();
		Vector3 p1 = new Vector3();
		Vector3 p2 = new Vector3();
		Vector3 a1 = new Vector3();
		Vector3 a2 = new Vector3();

		float DlugoscPlanszy = 0;
		PunktyNaTrasie = 0;
		// Every four points form one curve, in the order start, first control, end, second
		// control; CalculateBezierPoint receives them as P1, A2, A1, P2.
		for (int wiersz = 0; wiersz < PunktyKrzywej.Count; wiersz+=4)
		{
			bP1 = PunktyKrzywej[wiersz];
			bA2 = PunktyKrzywej[wiersz+1];
			bP2 = PunktyKrzywej[wiersz+2];
			bA1 = PunktyKrzywej[wiersz+3];

			// A start marker is created for the first curve and whenever a curve does not begin at
			// the previous curve's end (index wiersz - 2), so curves that join share a marker.
			bool rysuj_punkt_startowy = false;
			if (wiersz >= 3) {
				if (PunktyKrzywej [wiersz - 4 + 2] != PunktyKrzywej [wiersz]) {
					rysuj_punkt_startowy = true;
				}
			} else {
				rysuj_punkt_startowy = true;
			}
			if (rysuj_punkt_startowy) {
				//punkt
				Pozycja_dwa.x = (transform.position.x - (PlutnoW / 2)) + (bP1.x * (PlutnoW));
				Pozycja_dwa.y = (transform.position.y - (PlutnoH / 2)) + ((1f - bP1.y) * (PlutnoH));
				Pozycja_dwa.z = 0;

				CreatePoint (Pozycja_dwa, PunktyNaTrasie++);
			}
			//punkt
			Pozycja_dwa.x = (transform.position.x - (PlutnoW / 2)) + (bP2.x * (PlutnoW));
			Pozycja_dwa.y = (transform.position.y - (PlutnoH / 2)) + ((1f - bP2.y) * (PlutnoH));
			Pozycja_dwa.z = 0;

			CreatePoint (Pozycja_dwa, PunktyNaTrasie++);

			// Pixel coordinates on the pattern texture, with y flipped the same way.
			p1.x = bP1.x * base_wzorTexture.width;
			p1.y = (1f - bP1.y) * base_wzorTexture.height;
			p2.x = bP2.x * base_wzorTexture.width;
			p2.y = (1f - bP2.y) * base_wzorTexture.height;

			a1.x = bA1.x * base_wzorTexture.width;
			a1.y = (1f - bA1.y) * base_wzorTexture.height;
			a2.x = bA2.x * base_wzorTexture.width;
			a2.y = (1f - bA2.y) * base_wzorTexture.height;

			KrzywePlanszy [KrzywePlanszyIle] = new KrzywaB ();
			KrzywePlanszy [KrzywePlanszyIle].P1 = p1;
			KrzywePlanszy [KrzywePlanszyIle].P2 = p2;
			KrzywePlanszy [KrzywePlanszyIle].A1 = a1;
			KrzywePlanszy [KrzywePlanszyIle].A2 = a2;

			// Four reveal passes with 4, 8, 12 and 16 segments; the coarser passes get more jitter
			// and overshoot.
			int TablicaStart = 4;
			int TablicaMax = 16;
			int TablicaKroki = 4;
			int TablicaRozpietosc = (TablicaMax - TablicaStart) / TablicaKroki;

			float dlugosc_krzywej = 0;

			// Curve length is measured from 25 chords, and each chord is also drawn in red into
			// ImagePodWzor's texture with coordinates scaled to 160 by 256.
			Vector3 PStart = CalculateBezierPoint (0, p1, a2, a1, p2);
			int dokladnosc = 25;

			for (int wiersz2 = 1; wiersz2 <= dokladnosc; wiersz2++) {
				float numerK = (float)wiersz2 / dokladnosc;
				Vector3 PStop = CalculateBezierPoint (numerK, p1, a2, a1, p2);
				dlugosc_krzywej += Vector3.Distance (PStart, PStop);

				Drawing.PaintLine (new Vector2 ((PStart.x / base_wzorTexture.width) * 160, (PStart.y / base_wzorTexture.height) * 256), new Vector2 ((PStop.x / base_wzorTexture.width) * 160, (PStop.y / base_wzorTexture.height) * 256), 3f, Color.red, 2f, ImagePodWzor.sprite.texture);
				PStart = PStop;
			}

			KrzywePlanszy [KrzywePlanszyIle++].D = dlugosc_krzywej;
			DlugoscPlanszy += dlugosc_krzywej;

			// For each pass: pozostalo is 12, 8, 4, 0; srodek is half of it; maxb is 0.9, 0.6,
			// 0.3, 0, because the integer division happens before multiplying by 0.3; procentb is
			// 0, 1/3, 2/3, 1.
			for (int wiersz2 = TablicaStart; wiersz2 <= TablicaMax; wiersz2 += TablicaKroki) {

				PStart = CalculateBezierPoint (0, p1, a2, a1, p2);

				int pozostalo = TablicaMax - wiersz2;
				int srodek = pozostalo / 2;

				int numerb = (wiersz2 - TablicaStart) / TablicaKroki;

				float maxb = ((TablicaMax - wiersz2) / TablicaKroki) * 0.3f;

				float procentb = (float)numerb / TablicaRozpietosc;

				for (int wiersz3 = 1; wiersz3 <= wiersz2; wiersz3++) {
					float numerK = (float)wiersz3 / wiersz2;
					Vector3 PStop = CalculateBezierPoint (numerK, p1, a2, a1, p2);

					// Each segment is extended at both ends by maxb of its own length, and each
					// endpoint moves by a random integer in [-srodek, pozostalo - srodek), e.g.
					// -6..5 on the first pass. Pressure rises from 0.3 to 0.5 across the passes.
					float rozp1 = -(PStart.x - PStop.x) * maxb;
					float rozp2 = -(PStart.y - PStop.y) * maxb;

					for (int wiersz4 = 0; wiersz4 < 1; wiersz4++) {
						Rysowanie [RysowanieIle++] = new TablicaLinii (new Vector2 (PStart.x - srodek + UnityEngine.Random.Range (0, pozostalo) - rozp1, PStart.y - srodek + UnityEngine.Random.Range (0, pozostalo) - rozp2), new Vector2 (PStop.x - srodek + UnityEngine.Random.Range (0, pozostalo) + rozp1, PStop.y - srodek + UnityEngine.Random.Range (0, pozostalo) + rozp2), 1.2f, kolory [UnityEngine.Random.Range (0, kolory.Length)], (procentb * 0.2f) + 0.3f);
					}//for

					PStart = PStop;
				}//for

			}//for

		}//for

		ImagePodWzor.sprite.texture.Apply ();
		// Sample spacing just under one pixel, so the sample count is about ceil(length): a length
		// of 250.4 gives 251 steps of about 0.9976.
		float step = DlugoscPlanszy / Mathf.CeilToInt (DlugoscPlanszy);

		int g = 0;
		for (int i = 0; i < KrzywePlanszyIle; i++) {
			// Each curve gets ceil(D / step) segments plus one more sample, so a shared endpoint
			// is sampled twice.
			int PunktowNaKrzywej = Mathf.CeilToInt (KrzywePlanszy [i].D / step);

			for (int gi = 0; gi <= PunktowNaKrzywej; gi++) {
				float numerK = (float)gi / PunktowNaKrzywej;
				Vector3 PStart = CalculateBezierPoint (numerK, KrzywePlanszy[i].P1, KrzywePlanszy[i].A2, KrzywePlanszy[i].A1, KrzywePlanszy[i].P2);
				PunktyCLS [g] = new PunktyCLR ();
				PunktyCLS [g].pkt = PStart;
				PunktyCLS [g++].clr = false;
			}

		}
		base_wzorTexture.Apply ();

		// A zero sentinel follows the last sample.
		PunktyCLS [g] = new PunktyCLR ();
		PunktyCLS [g].pkt = Vector2.zero;
		punktowCLS = g;
		// Example: a 500-pixel route at Kraina 0 gives PlanszaCzas 5, LvlTime 1.4 and 8.4 seconds
		// of play; Kraina 4 would give LvlTime 1.2.
		PlanszaCzas = DlugoscPlanszy / 100f;

		float LvlTime = 1.4f - (Prezydent.Kraina / 20f);

		PlanszaMaTrwac = (PlanszaCzas + 1) * LvlTime;

		//dodawanie krzywej do podsumowania
		TextAsset bindData2 = Resources.Load("cls") as TextAsset;
		string[] cls = bindData2.text.Split("\n"[0]);
		Pozycja_dwa = Vector3.zero;
		List<Vector2> PunktyKrzywej2 = new List<Vector2>();
		string[] Punkty_dwa2 = cls [0].Split (',');
		for (int i = 0; i < Punkty_dwa2.Length; i += 2) {
			PunktyKrzywej2.Add (new Vector2 (float.Parse (Punkty_dwa2 [i].Trim (), System.Globalization.CultureInfo.InvariantCulture), float.Parse (Punkty_dwa2 [i + 1].Trim (), System.Globalization.CultureInfo.InvariantCulture)));
		}

		// The summary plane stays hidden until the summary starts; it is placed at (0, 0.25, -1)
		// and scaled so its bounds span one viewport width and one viewport height.
		Podsumowanie = GameObject.Find ("PlanePodsumowanie");
		base_PodsumowanieTexture = Instantiate (podsumowanieTexture);

		rend = Podsumowanie.GetComponent<Renderer>();
		rend.enabled = false;
		rend.sharedMaterial.SetTexture(0, base_PodsumowanieTexture);

		float szer = rend.bounds.size.x;
		float wys = rend.bounds.size.y;
		Vector3 skala = Podsumowanie.transform.localScale;
		Podsumowanie.transform.position = new Vector3 (0, 0.25f, -1.0f);
		skala.x = Vector3.Distance (Camera.main.ViewportToWorldPoint (new Vector3 (-0.5f, 0, 0)), Camera.main.ViewportToWorldPoint (new Vector3 (0.5f, 0, 0))) / szer;
		skala.y = Vector3.Distance (Camera.main.ViewportToWorldPoint (new Vector3 (0, -0.5f, 0)), Camera.main.ViewportToWorldPoint (new Vector3 (0, 0.5f, 0))) / wys;
		Podsumowanie.transform.localScale = skala;



		int dokladnosci = 2;
		for (int wiersz = 0; wiersz < PunktyKrzywej2.Count; wiersz+=4)
		{
			bP1 = PunktyKrzywej2[wiersz];
			bA2 = PunktyKrzywej2[wiersz+1];
			bP2 = PunktyKrzywej2[wiersz+2];
			bA1 = PunktyKrzywej2[wiersz+3];

			p1.x = bP1.x * base_PodsumowanieTexture.width;
			p1.y = (1f - bP1.y) * base_PodsumowanieTexture.height;
			p2.x = bP2.x * base_PodsumowanieTexture.width;
			p2.y = (1f - bP2.y) * base_PodsumowanieTexture.height;

			a1.x = bA1.x * base_PodsumowanieTexture.width;
			a1.y = (1f - bA1.y) * base_PodsumowanieTexture.height;
			a2.x = bA2.x * base_PodsumowanieTexture.width;
			a2.y = (1f - bA2.y) * base_PodsumowanieTexture.height;

			Vector3 PStart = CalculateBezierPoint (0, p1, a2, a1, p2);

			for (int gi = 1; gi <= dokladnosci; gi++) {
				float numerK = (float)gi / dokladnosci;
				Vector3 PStop = CalculateBezierPoint (numerK, p1, a2, a1, p2);

				PunktyPOD [pktPOD] = new DwaPunkty ();
				PunktyPOD [pktPOD].P1 = PStart;
				PunktyPOD [pktPOD++].P2 = PStop;
				PStart = PStop;
			}

		}





		//Canvas
		CanvasNapisy = Pisanie.gameObject.GetComponentsInChildren<UnityEngine.UI.Text> ();
		CanvasButtons = Pisanie.gameObject.GetComponentsInChildren<UnityEngine.UI.Button> ();

		int numer = 0;
		foreach (UnityEngine.UI.Text A in CanvasNapisy) {
			if (CanvasNapisy [numer].name == "TextPodCzasV") {
				NapisPodsumowanieCzas = numer;
			}
			if (CanvasNapisy [numer].name == "TextPodRazemV") {
				NapisPodsumowaniePunktyRazem = numer;
			}
			if (CanvasNapisy [numer].name == "TextPodPunktyV") {
				NapisPodsumowaniePunkty = numer;
			}
			if (CanvasNapisy [numer].name.Substring (0, 7) == "TextPod") {
				CanvasNapisy [numer].enabled = false;
			}
			numer++;
		}

		// All buttons are deactivated, and then only the menu button is shown during play.
		numer = 0;
		foreach (UnityEngine.UI.Button B in CanvasButtons) {
			if (CanvasButtons [numer].name == "ButtonBack") {
				buttonBack = numer;
			}
			if (CanvasButtons [numer].name == "ButtonAgain") {
				buttonAgain = numer;
			}
			if (CanvasButtons [numer].name == "ButtonFoward") {
				buttonFoward = numer;
			}
			if (CanvasButtons [numer].name == "ButtonMenu") {
				buttonMenu = numer;
			}
			CanvasButtons [numer].gameObject.SetActive (false);
			numer++;
		}
		CanvasButtons [buttonMenu].enabled = true;
		CanvasButtons [buttonMenu].gameObject.SetActive (true);

		ImagePodWynik.enabled = false;
		ImagePodWzor.enabled = false;
		CzyscImage (ImagePodWynik.sprite.texture, new Color (0, 0, 0, 0));

		// StartGry empties the canvas, and setting koniec to -1 starts the reveal in Update.
		StartGry();
		koniec = -1;
    }

    // Update is called once per frame
	void Update()
	{
		// Reveal: five queued strokes are painted per frame onto the pattern texture. After the
		// last one, play begins, the loading image is removed and the quill appears; a three-curve
		// level has 120 strokes and takes 24 frames.
		if (koniec == -1) {
			for (int i = 0; i < 5; i++) {
				Drawing.PaintLine (Rysowanie [pktANIM].StartPoint, Rysowanie [pktANIM].EndPoint, Rysowanie [pktANIM].Wielkosc, Rysowanie [pktANIM].Kolor, Rysowanie [pktANIM].Nacisk, base_wzorTexture);
				if (++pktANIM >= RysowanieIle) {
					koniec = 0;

					Destroy (GameObject.Find ("ImageLoading").GetComponent<Animator> ());
					Destroy (GameObject.Find ("ImageLoading").GetComponent<Image> ());
					Quill.SetActive (true);
					break;
				}
			}
			base_wzorTexture.Apply ();

		}
		if (koniec == 0) {
			int minuty;
			int sekundy;
			//czas rozpoczyna swoje dzialanie od pierwszego ruchu
			if (CzasStart != -1) {
				// Remaining time is the allowed time minus the time elapsed since CzasStart. At
				// zero the state becomes 2, and the summary block further down runs in this same
				// frame.
				float czas = PlanszaMaTrwac - (Time.realtimeSinceStartup - CzasStart);
				if (czas <= 0) {
					koniec = 2;
					czas = 0;
				}

				minuty = Mathf.FloorToInt (czas / 60f);
				sekundy = Mathf.FloorToInt (czas - minuty * 60);

				//usun pomoc
				GameObject.Find ("ImagePomoc1").GetComponent<Image> ().enabled = false;
				GameObject.Find ("ImagePomoc2").GetComponent<Image> ().enabled = false;
			} else {
				minuty = Mathf.FloorToInt (PlanszaMaTrwac / 60f);
				sekundy = Mathf.FloorToInt (PlanszaMaTrwac - minuty * 60);
			}

			// The five characters of mm:ss are written in reverse into texts 0..4, so "01:07" puts
			// '7' in text 0 and '0' in text 4; the texts are rewritten only when the string
			// changes.
			string Txt = minuty.ToString ("00") + ":" + sekundy.ToString ("00");

			if (PopCzasText != Txt) {

				for (int i = 0; i < 5; i++) {
					CanvasNapisy [i].text = Txt.Substring (4 - i, 1);
				}
			}
			PopCzasText = Txt;
		}

		if (koniec > 0) {

			//podsumowanie !!!
			if (podsumowanieAnimacja == 0) {
				PodsumowanieCzas = PlanszaMaTrwac - (Time.realtimeSinceStartup - CzasStart);
				CzasStart = -1;
				Quill.SetActive (false);

				// przygotuj animacje podsumoania

				CzasAnimPodsumowania = Time.realtimeSinceStartup;
				AnimacjaPodsumowaniaFaza = -1;
				podsumowanieAnimacja = 1;

				// włacz obraz w podsumowaniu
				Renderer rend = Podsumowanie.GetComponent<Renderer>();
				rend.enabled = true;
			}

			//przygotowania do podsumowania
			if (podsumowanieAnimacja == 1) {
				podsumowanieAnimacja = 2;
				AnimacjaPodsumowaniaFaza = 0;

				//przywrocenie znakow!!!
				foreach (UnityEngine.UI.Text A in CanvasNapisy) {
					if (A.name.Substring (7, 4) == "Czas") {
						A.enabled = true;
					}
					if (A.name == "TextPodRazemV") {
						A.enabled = true;
					}
					if (A.name == "TextPodButtonAgain") {
						A.enabled = true;
					}
					if (A.name == "TextPodButtonBack") {
						A.enabled = true;
					}
				}

				CanvasButtons [buttonAgain].enabled = true;
				CanvasButtons [buttonBack].enabled = true;
				CanvasButtons [buttonBack].gameObject.SetActive (true);
				CanvasButtons [buttonAgain].gameObject.SetActive (true);
				CanvasButtons [buttonMenu].gameObject.SetActive (false);
				CanvasButtons [buttonMenu].enabled = false;
			}

			//rysowanie koljenej cyfry z czasu
			if (podsumowanieAnimacja == 2) {
				CanvasNapisy [NapisPodsumowanieCzas].enabled = true;
				if (PodsumowanieCzas <= 0) {
					PodsumowanieCzas = 0;
				}
				if (Time.realtimeSinceStartup - CzasAnimPodsumowania > 0.02f) {
					AnimacjaPodsumowaniaFaza++;
					if (AnimacjaPodsumowaniaFaza <= PodsumowanieCzas) {
						CanvasNapisy [NapisPodsumowanieCzas].text = CzasToString (AnimacjaPodsumowaniaFaza);
						CzasToStrings (CanvasNapisy, 4, -1, PodsumowanieCzas - AnimacjaPodsumowaniaFaza);
						// punktow razem - bonus czasu
						PodsumowaniePunktyRazem += 1000;
						CanvasNapisy [NapisPodsumowaniePunktyRazem].text = PodsumowaniePunktyRazem.ToString ();
					} else {
						//wygaszenie rysowania czasu
						for (int i = 0; i < 5; i++) {
							CanvasNapisy [i].enabled = false;
						}
						//inicjalizacja dla nastepnej animacji
						podsumowanieAnimacja = 3;
						AnimacjaPodsumowaniaFaza = 0;

						// wlacz rysowanie napisu PUNKTY
						foreach (UnityEngine.UI.Text A in CanvasNapisy) {
							if (A.name == "TextPodPunktyV") {
								A.enabled = true;
							}
							if (A.name == "TextPodPunktyNapis") {
								A.enabled = true;
							}
						}

					}
					//aktualna wartosc
					CanvasNapisy [NapisPodsumowaniePunktyRazem].text = PodsumowaniePunktyRazem.ToString ();
					CzasAnimPodsumowania = Time.realtimeSinceStartup;

				}  
			}

			//przygotowanie dla przeszykania punktow
			if ((podsumowanieAnimacja == 3) && (Time.realtimeSinceStartup - CzasAnimPodsumowania > 0.1f)) {
				AnimacjaPodsumowaniaFaza++;
				if (AnimacjaPodsumowaniaFaza < PunktyNaTrasie) {
					string Nazwa = AnimacjaPodsumowaniaFaza.ToString ("Punkt000");
					GameObject goNazwa = GameObject.Find (Nazwa);
					if (goNazwa.GetComponent<ObslugaPunktu> ().zaliczony == 1) {
						goNazwa.GetComponent<ObslugaPunktu> ().MiejscePunktu = goNazwa.GetComponent<ObslugaPunktu> ().MiejsceDocelowe;
						goNazwa.GetComponent<ObslugaPunktu> ().MiejsceDocelowe = goNazwa.GetComponent<ObslugaPunktu> ().MiejscePunktu;
						goNazwa.GetComponent<ObslugaPunktu> ().Punktacja ();
						//licznik punktow za punkty
						CanvasNapisy [NapisPodsumowaniePunkty].text = AnimacjaPodsumowaniaFaza.ToString ();
						//razem punkty za punkty
						PodsumowaniePunktyRazem += 500;
						CanvasNapisy [NapisPodsumowaniePunktyRazem].text = PodsumowaniePunktyRazem.ToString ();
					}
				} else {
					//wlacza podsumowanie bocznej animacji
					podsumowanieAnimacja = 4;
					AnimacjaPodsumowaniaFaza = 0;

					// pokaz porownanie obu rysunkow
					ImagePodWynik.enabled = true;
					ImagePodWzor.enabled = true;
				}
				CzasAnimPodsumowania = Time.realtimeSinceStartup;
			}

			//pokazuje jaki procen dobrze namalowane
			if (podsumowanieAnimacja == 4) {
				SkalujImageToImage(baseTexture, ImagePodWynik.sprite.texture, pedzelK);
				float podobienstw = Korelacja(ImagePodWynik.sprite.texture, ImagePodWzor.sprite.texture);
				if (podobienstw < 0) {
					podobienstw *= -1;
				}
				float podobienstwo = porownaj (ImagePodWynik.sprite.texture, ImagePodWzor.sprite.texture);
				double M = 4 - (Prezydent.Kraina / 10d);
				float dM = 2.5f + (Prezydent.Kraina / 10f);
				procentP = Mathf.Pow((float)Math.Tanh(podobienstw * M), dM);
				if (procentP > 1) {
					procentP = 1;
				}
				if (procentP < 0) {
					procentP = 0;
				}
				podsumowanieAnimacja = 5;
				AnimacjaPodsumowaniaFaza = 0;

				Color kolor = ImagePodWzor.color;
				kolor.a = 0.2f;
				ImagePodWzor.color = kolor;

				RuchProcent = 0;
				foreach (UnityEngine.UI.Text A in CanvasNapisy) {
					if (A.name == "TextPodCompare") {
						A.enabled = true;
						A.text = "0%";
					}
				}
			}
			//cyferki z procentami!
			if (podsumowanieAnimacja == 5) {
				//przyspieszenie jak czasu juz nie ma
				if (PodsumowanieCzas <= 0) {
					PodsumowanieCzas = 0;
				}
				if (Time.realtimeSinceStartup - CzasAnimPodsumowania > 0.005f) {
					AnimacjaPodsumowaniaFaza++;
					CzasAnimPodsumowania = Time.realtimeSinceStartup;

					foreach (UnityEngine.UI.Text A in CanvasNapisy) {
						if (A.name == "TextPodCompare") {
							A.text = string.Format ("{0:F0}%", AnimacjaPodsumowaniaFaza);
						}
					}

					//liczenie za gwiazdki
					if (AnimacjaPodsumowaniaFaza / 100.0f >= Prezydent.Stars1) {
						go_stars.GetComponent<Image> ().enabled = true;
						go_stars.GetComponent<Image> ().sprite = OneStarSprite;
						//wlacz guziki
						if (zaliczony == 0) {
							GameObject objekt = CanvasButtons [buttonAgain].gameObject;
							objekt.GetComponent<ObslugaButtonow> ().MiejscePunktu = CanvasButtons [buttonAgain].GetComponent<Button> ().transform.position;
							objekt.GetComponent<ObslugaButtonow> ().MiejsceDocelowe = objekt.GetComponent<ObslugaButtonow> ().transform.position;
							objekt.GetComponent<ObslugaButtonow> ().MiejsceDocelowe.x = Screen.width/2.0f;
							objekt.GetComponent<ObslugaButtonow> ().Przesun (0.3f);

							CanvasButtons [buttonFoward].gameObject.SetActive (true);
							CanvasButtons [buttonFoward].enabled = true;
							GameObject objekt2 = CanvasButtons [buttonFoward].gameObject;
							objekt2.GetComponent<ObslugaButtonow> ().Skaluj (0.3f);

							zaliczony = 1;
						}
					}
					if (AnimacjaPodsumowaniaFaza / 100.0f >= Prezydent.Stars2) {
						go_stars.GetComponent<Image> ().sprite = TwoStarSprite;
					}
					if (AnimacjaPodsumowaniaFaza / 100.0f >= Prezydent.Stars3) {
						go_stars.GetComponent<Image> ().sprite = ThreeStarSprite;
					}

					// mnozenie punktow za czas x procent
					CanvasNapisy [NapisPodsumowaniePunktyRazem].text = Mathf.RoundToInt (PodsumowaniePunktyRazem * ((AnimacjaPodsumowaniaFaza / 100.0f) + 1)).ToString ();
					if (AnimacjaPodsumowaniaFaza >= (int)(procentP * 100) || AnimacjaPodsumowaniaFaza >= 100) {
						podsumowanieAnimacja = 7;
					}
				}// czas
			}
		} else {// podsumowanie

			// Play input: this block runs while koniec is -1 or 0, but painting is skipped during
			// the reveal.
			Vector3 dotykX = new Vector3(0, 0, 0);
			bool dotyk = false;

			// Check touch input

			if (Input.touches.Length <= 0) {
				// Simulate touch events from mouse events
				if (Input.GetMouseButton (0)) {
					dotykX = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					dotyk = true;
				}
			} else {
				for (int x = 0; x < Input.touchCount; ++x) {
					dotykX = Camera.main.ScreenToWorldPoint (Input.GetTouch (x).position);
					dotyk = true;
				}
			}

			Vector2 dotykB = new Vector2 (0, 0);

			// The point is clamped to the screen and then normalized to 0..1 from the bottom-left
			// corner.
			if (dotykX.x < -(EkranW / 2)) {
				dotykX.x = -(EkranW / 2);
			}

			if (dotykX.x > (EkranW / 2)) {
				dotykX.x = (EkranW / 2);
			}

			if (dotykX.y < -(EkranH / 2)) {
				dotykX.y = -(EkranH / 2);
			}

			if (dotykX.y > (EkranH / 2)) {
				dotykX.y = (EkranH / 2);
			}

			dotykB.x = (dotykX.x + (EkranW / 2)) / EkranW;
			dotykB.y = (dotykX.y + (EkranH / 2)) / EkranH;

			//test no displa
			if (Prezydent.devel == 0) {
				Prezydent.typ_ruchu = Prezydent.Kraina+1;
			}



			float NPS0 = 0;
			float NPS1 = 0;
			float NPR0 = dotykB.x ;
			float NPR1 = dotykB.y;

			// rowne
			if (Prezydent.typ_ruchu == 0) {
				NPS0 = NPR0;
				NPS1 = NPR1;
			}

			if (Prezydent.typ_ruchu == 1) {
				NPS0 = NPR0;
				NPS1 = 1f - NPR1;
			}

			if (Prezydent.typ_ruchu == 2) {
				NPS0 = 1f - NPR0;
				NPS1 = NPR1;
			}

			if (Prezydent.typ_ruchu == 3) {
				NPS0 = 1f - NPR0;
				NPS1 = 1f - NPR1;
			}

			if (Prezydent.typ_ruchu == 4) {
				NPS0 = NPR1;
				NPS1 = 1f - NPR0;
			}

			if (Prezydent.typ_ruchu == 5) {
				NPS0 = NPR1;
				NPS1 = NPR0;
			}

			if (Prezydent.typ_ruchu == 6) {
				NPS0 = 1f - NPR1;
				NPS1 = NPR0;
			}

			if (Prezydent.typ_ruchu == 7) {
				NPS0 = 1f - NPR1;
				NPS1 = 1f - NPR0;
			}

			if(Prezydent.typ_ruchu == 8) {
				NPS0 = NPR0 + (Mathf.Cos(NPR0 * 3.14f * 2) * Mathf.Sin(NPR1 * 3.14f * 2)) / 10;
				NPS1 = NPR1 - (Mathf.Sin(NPR1 * 3.14f * 2) * Mathf.Cos(NPR0 * 3.14f * 2)) / 10;
			}

			if(Prezydent.typ_ruchu == 9) {
				NPS1 = 1f - NPR1 - (Mathf.Cos(NPR0 * 3.14f * 2) * Mathf.Sin(NPR1 * 3.14f * 2)) / 10;
				NPS0 = NPR0 + (Mathf.Sin(NPR1 * 3.14f * 2) * Mathf.Cos(NPR0 * 3.14f * 2)) / 10;

			}

			if(Prezydent.typ_ruchu == 10) {
				NPS1 = NPR1 - (Mathf.Sin(NPR0 * 3.14f * 2) * Mathf.Cos(NPR1 * 3.14f * 2)) / 10;
				NPS0 = 1.0f - NPR0 + (Mathf.Cos(NPR1 * 3.14f * 2) * Mathf.Sin(NPR0 * 3.14f * 2)) / 10;
			}

			dotykB.x = NPS0;
			dotykB.y = NPS1;

			// Input is valid and the playing hasn't ended
			if (dotyk && koniec != -1) {
				// Start of dragging
				dragStart = dotykB;

				// Continue dragging
				dragEnd = dotykB;

				// A mapped position of exactly (0,0) is treated like no input; with no previous
				// point, the first segment collapses to a dot at the touch.
				if (dragStart != Vector2.zero) {
					// Drag end
					dragEnd = dotykB;

					if (dragPre == Vector2.zero) {
						dragPre = dragEnd;
					}

					Vector3 hPozycja = new Vector3 (0, 0, 0);
					// The quill follows the mapped point in world space and tilts up to 35 degrees
					// on each axis as it moves away from the canvas centre.
					hPozycja.x = transform.position.x - (PlutnoW / 2) + (dotykB.x * PlutnoW);
					hPozycja.y = transform.position.y - (PlutnoH / 2) + (dotykB.y * PlutnoH);
					Quill.transform.position = hPozycja;

					hPozycja = new Vector3 (0, 0, 45);
					hPozycja.x = (dotykB.y - 0.5f) * 70;
					hPozycja.y = (-dotykB.x + 0.5f) * 70;
					Quill.transform.localEulerAngles = hPozycja;

					// Paints a line in texture pixels from the previous point to the current one
					// with radius BrushR, and uploads the texture every frame.
					baseTexture = Drawing.PaintLineAH(new Vector2(dragEnd.x * baseTexture.width, dragEnd.y * baseTexture.height), new Vector2(dragPre.x * baseTexture.width, dragPre.y * baseTexture.height), BrushR, pedzelK, 2.6f, baseTexture);
					baseTexture.Apply();
						
				}
			} else {
				dragStart = Vector2.zero;
				dragEnd = Vector2.zero;
				dragPre = Vector2.zero;
			}
			// This frame's end point becomes the next frame's start, so consecutive segments join.
			dragPre = dragEnd;
			//czysci wzorek
			if (CzasStart != -1) {
				float czas = Time.realtimeSinceStartup - CzasStart;
					
				int punkt = Mathf.FloorToInt (punktowCLS / (PlanszaCzas * 10) * (czas * 10));
			
				if (((punkt - czyste_pop) > 1) && (punktowCLS > punkt)) {
					for (int j = czyste_pop; j <= punkt; j++) {
						// Each sample not yet erased gets two crossing lines about 20 pixels long,
						// skewed by the next kostka offset.
						if (!PunktyCLS [j].clr) {
							PunktyCLS [j].clr = true;

							base_wzorTexture = Drawing.DrawLineCLS (new Vector2 (PunktyCLS [j].pkt.x - kostka [kostkaL], PunktyCLS [j].pkt.y - 10), new Vector2 (PunktyCLS [j].pkt.x + kostka [kostkaL], PunktyCLS [j].pkt.y + 10), 2f, base_wzorTexture);
							base_wzorTexture = Drawing.DrawLineCLS (new Vector2 (PunktyCLS [j].pkt.x - 10, PunktyCLS [j].pkt.y - kostka [kostkaL]), new Vector2 (PunktyCLS [j].pkt.x + 10, PunktyCLS [j].pkt.y + kostka [kostkaL]), 2f, base_wzorTexture);

							kostkaL++;
							if (kostkaL >= 31) {
								kostkaL = 0;
							}
						}
					}
					base_wzorTexture.Apply ();
					czyste_pop = punkt;
				}
			}

		}// podsumowanie!
	}


	void CreatePoint(Vector3 PozStart, int Numer)
	{
  		// Creates a route point named "Punkt" plus three digits, e.g. 7 gives "Punkt007". Numer is
  		// incremented after naming, so only Punkt000's renderer is enabled. The object is then
  		// found by name, so no other object may share that name.
  		UnityEngine.Object NowyObiekt = Instantiate(Punkty, PozStart, Quaternion.identity);
    	NowyObiekt.name = (Numer++).ToString("Punkt000");

		GameObject what = GameObject.Find(NowyObiekt.name);
		what.GetComponent<ObslugaPunktu>().MiejscePunktu = PozStart;

    	if (Numer != 1)
    	{
      		what.GetComponent<Renderer>().enabled = false;
    	}
    	else
    	{
      		what.GetComponent<Renderer>().enabled = true;
    	}
    }

    private float porownaj(Texture2D img1, Texture2D img2)
    {
    	// Returns the percentage of pixels, among those where either image has any alpha, whose
    	// alphas differ by at most 0.1. Both arrays are indexed with img1's width, so the images
    	// must be the same size; if no pixel is visible, 0/0 gives NaN.
    	Color[] img1_p = img1.GetPixels(0, 0, img1.width, img1.height, 0);
		Color[] img2_p = img2.GetPixels(0, 0, img2.width, img2.height, 0);


    	int roznic = 0;
    	int rowne = 0;
    	float rozn = 0.1f;
    	int w = img1.height;
    	for(int x = 0; x < img1.width; x++)
    	{
    		for(int y = 0; y < w; y++)
    		{
    			if((img1_p[x + y * img1.width].a > 0) || (img2_p[x + y * img1.width].a > 0))
    			{
    				if(Mathf.Abs(img1_p[x + y * img1.width].a -img2_p[x + y * img1.width].a ) > rozn)	{
	    				roznic++;
	    			} else {
	    				rowne++;
	    			}
				}
	    	}
    	}
    	return (rowne * 100f)/(rowne + roznic);
    }

    private float srednia(Color[] blok, int elementow)
    {
    	// Mean alpha of the first elementow entries; elementow 0 gives NaN.
    	float suma = 0;
    	for(int i = 0; i < elementow; i++)
    	{
    		suma += blok[i].a;
    	}
    	return suma/elementow;
    }

    private float maks(Color[] blok, int elementow)
    {
    	// Largest alpha among the first elementow entries, or -1000 when there are none.
    	float max = -1000;
    	for(int i = 0; i < elementow; i++)
    	{
    		if(blok[i].a > max)
    		{
    			max = blok[i].a;
    		}
    	}
    	return max;
    }

    private float Korelacja(Texture2D img1, Texture2D img2)
    {
    	// Pearson correlation of the two alpha channels over img1's pixel count, in -1..1;
    	// identical images give 1. If either image has uniform alpha, both the covariance and that
    	// deviation are 0, and the result is NaN.
    	Color[] img1_p = img1.GetPixels(0, 0, img1.width, img1.height, 0);
		Color[] img2_p = img2.GetPixels(0, 0, img2.width, img2.height, 0);
		int iles = img1.width * img1.height;
    	float srednia1 = srednia(img1_p, iles);
    	float srednia2 = srednia(img2_p, iles);

    	float suma1 = 0;
    	float suma2 = 0;
    	float sumalicznikowi = 0;
    	float sumamianownikowi1 = 0;
    	float sumamianownikow2 = 0;

    	for(int i = 0; i < iles; i++)
    	{
    		suma1 += img1_p[i].a;
    		suma2 += img2_p[i].a;
    		sumalicznikowi += (img1_p[i].a - srednia1) * (img2_p[i].a - srednia2);
    		sumamianownikowi1 += Mathf.Pow(img1_p[i].a - srednia1, 2);
    		sumamianownikow2 += Mathf.Pow(img2_p[i].a - srednia2, 2);
    	}
    	float sd1 = Mathf.Sqrt(sumamianownikowi1 / iles);
    	float sd2 = Mathf.Sqrt(sumamianownikow2 / iles);
    	float cov = (sumalicznikowi / iles);
    	return cov / (sd1 * sd2);
    }

	public static void CzyscImage(Texture2D zrodlo, Color Kolor)
	{
		// Fills every pixel with one colour and uploads the texture; Awake and Start use it with
		// transparent black to clear textures.
		Color[] SourceColorP = zrodlo.GetPixels(0, 0, zrodlo.width, zrodlo.height, 0);
		for (int X = 0; X < zrodlo.width; X++)
		{
			for (int Y = 0; Y < zrodlo.height; Y++)
			{
				SourceColorP[X + Y * zrodlo.width] = Kolor;
			}
		}
		zrodlo.SetPixels(0, 0, zrodlo.width, zrodlo.height, SourceColorP);
		zrodlo.Apply();
  	}

	public void StartGry()
	{
		// Resets the canvas to the brush colour at zero alpha; scoring reads only alpha, so the
		// reset canvas counts as empty.
		Color kolor = pedzelK;
		kolor.a = 0;

		Color[] SourceColorP1 = baseTexture.GetPixels(0, 0, baseTexture.width, baseTexture.height, 0);

		for (int X = 0; X < baseTexture.width; X++)
		{
			for (int Y = 0; Y < baseTexture.height; Y++)
			{
				SourceColorP1[X + Y * baseTexture.width] = kolor;
			}
		}
		baseTexture.SetPixels(0, 0, baseTexture.width, baseTexture.height, SourceColorP1);

		baseTexture.Apply ();
	}

    private void SkalujImageToImage(Texture2D zrodlo, Texture2D cel, Color Kolor)
    {
    	// Downsamples by giving each target pixel the average alpha of a 4x4 block of source
    	// pixels, offset -2 to +1 around its scaled position, doubled so that half coverage counts
    	// as full. For a 512-pixel source and a 160-pixel target the scale is 3.2, so target x 10
    	// reads source x 30..33.
    	int widthz = zrodlo.width;
    	int heightz = zrodlo.height;
    	int widthc = cel.width;
    	int heightc = cel.height;

    	float skalaX = (float)widthz/widthc;
    	float skalaY = (float)heightz/heightc;

    	Color[] SourceColorP = zrodlo.GetPixels(0, 0, widthz, heightz, 0);
		Color[] cel_a = new Color[widthc * heightc];

		for (int X = 0; X < widthc; X++)
		{
			for (int Y = 0; Y < heightc; Y++)
			{
				int srednic = 0;
				float srednip = 0;
				for(int kx = Mathf.RoundToInt(X * skalaX) - 2; kx < Mathf.RoundToInt(X * skalaX) + 2; kx++)
				{
					for(int ky = Mathf.RoundToInt(Y * skalaY) - 2; ky < Mathf.RoundToInt(Y * skalaY) + 2; ky++)
					{
						if(kx < 0)
						{
							kx = 0;
						}

						if(kx > widthz)
						{
							kx = widthz;
						}

						if(ky < 0)
						{
							ky = 0;
						}

						if(ky > heightz)
						{
							ky = heightz;
						}

						srednip += SourceColorP[kx + ky * widthz].a * 2;
						srednic++;
					}
				}
				cel_a[X + Y * widthc] = new Color(Kolor.r, Kolor.g, Kolor.b, srednip/srednic);
			}
		}
		cel.SetPixels(0, 0, widthc, heightc, cel_a);
		cel.Apply();
    }

	// Calculate a point in the line based on 4 control points, and progression along the line (0-1)
	public Vector3 CalculateBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
    {
		// Cubic Bernstein weights: at t 0.5 the four points are weighted 1/8, 3/8, 3/8 and 1/8.
		float u = 1 - t;
		float tt = t * t;
		float uu = u * u;
		float uuu = uu * u;
		float ttt = tt * t;

		Vector3 p = uuu * p0;
		p += 3 * uu * t * p1;
		p += 3 * u * tt * p2;
		p += ttt * p3;

		return p;
	}

	// Converts hex to colour
	// hexvalue sample 0x0066FFFF (RRGGBBAA) - notice 0x instead of #
	public Color32 ToColor32(uint HexVal)
    {
    	// 0x11223344 yields R 0x11, G 0x22, B 0x33 and A 0x44.
    	byte R = (byte)((HexVal >> 24) & 0xFF);
		byte G = (byte)((HexVal >> 16) & 0xFF);
		byte B = (byte)((HexVal >> 8) & 0xFF);
		byte A = (byte)((HexVal >> 0) & 0xFF);

    	return new Color32(R, G, B, A);
	}

	// Adjust the brightness of a Color32
	public Color32 Color32Brightness(Color32 kolor, float jasnosc)
    {
    	// Scales only RGB and keeps alpha; 200 at 0.5 gives 100, with the fraction truncated.
    	kolor.r = (byte)(kolor.r * jasnosc);
		kolor.g = (byte)(kolor.g * jasnosc);
		kolor.b = (byte)(kolor.b * jasnosc);
    
    	return kolor;
  	}

	// znaki na podsumowaniu
	private void CzasToStrings(UnityEngine.UI.Text[] znaki, int _od, int _krok, float _czas)
    {
		// Writes the characters of mm:ss to znaki[_od + i * _krok]; with _od 4 and _krok -1 this
		// fills indexes 4 down to 0, the same layout as the countdown. Negative times show 00:00.
		if (_czas <= 0) {
			_czas = 0;
		}

    	int minuty = Mathf.FloorToInt (_czas / 60f);
		int sekundy = Mathf.FloorToInt (_czas - minuty * 60);
		string Czasik = minuty.ToString ("00") + ":" + sekundy.ToString ("00");
    
    	for(int i = 0; i < 5; i++) {
			znaki[(i * _krok) + _od].text = (Czasik.Substring(i,1));
    	}
	}

	private string CzasToString(float _czas)
	{
		// Negative times give 00:00; 75.9 gives "01:15".
		if (_czas <= 0) {
			_czas = 0;
		}

		int minuty = Mathf.FloorToInt(_czas / 60f);
		int sekundy = Mathf.FloorToInt(_czas - minuty * 60);
		return minuty.ToString("00") + ":" + sekundy.ToString("00");
		}

	// znaki na podsumowaniu
	private void CyfraToStrings(UnityEngine.UI.Text[] znaki, int _od, int _krok, float _cyfra)
	{
		// Writes digits starting from the least significant and enables any hidden texts it uses:
		// 305 with _od 0 and _krok 1 puts '5', '0' and '3' into indexes 0..2. Fractions are
		// rounded by ToString("0").
		if (_cyfra <= 0) {
			_cyfra = 0;
		}
			
		string cyfr = _cyfra.ToString("0");
    	
    	for(int i = 0; i < cyfr.Length; i++) {
    		if(!znaki[(i * _krok) + _od].enabled) {
    			znaki[(i * _krok) + _od].enabled = true;    		
    		}
    		znaki[(i * _krok) + _od].text = (cyfr.Substring(cyfr.Length-i-1,1));
  		}
     }

    // przycisk do powrotu
    public void BackToMainMenu()
    {
		// Save rule shared by the three handlers: it saves only when procentP reaches Stars1 and
		// beats the stored Done for this level. The score is total * (1 + procentP), so 5000
		// points at 0.9 stores 9500, along with one to three stars.
		int pozycja = (Prezydent.Kraina * 9) + Prezydent.Poziom;

		if (procentP >= Prezydent.Stars1 && procentP > Prezydent.Done [pozycja]) {
			Prezydent.Done [pozycja] = procentP;
			Prezydent.Punkty [pozycja] = Mathf.RoundToInt (PodsumowaniePunktyRazem * (procentP + 1));

			Prezydent.Stars [pozycja] = 1;
			if (procentP >= Prezydent.Stars2) {
				Prezydent.Stars [pozycja] = 2;
			}
			if (procentP >= Prezydent.Stars3) {
				Prezydent.Stars [pozycja] = 3;
			}

			SaveLoad.Save ();
		}
		StartCoroutine (LoadAfterWait ("MenuPoziom"));
	}

    // znowu od nowa
    public void RestartLevel()
    {
		// Saves with the same rule as BackToMainMenu, then reloads the "Poziom" scene.
		int pozycja = (Prezydent.Kraina * 9) + Prezydent.Poziom;

		if (procentP >= Prezydent.Stars1 && procentP > Prezydent.Done [pozycja]) {
			Prezydent.Done [pozycja] = procentP;
			Prezydent.Punkty [pozycja] = Mathf.RoundToInt (PodsumowaniePunktyRazem * (procentP + 1));

			Prezydent.Stars [pozycja] = 1;
			if (procentP >= Prezydent.Stars2) {
				Prezydent.Stars [pozycja] = 2;
			}
			if (procentP >= Prezydent.Stars3) {
				Prezydent.Stars [pozycja] = 3;
			}

			SaveLoad.Save ();
		}

		StartCoroutine (LoadAfterWait ("Poziom"));
	}

		
    // next poziom
    public void NextLevel()
    {
    	// dodawanie w czasie rzeczywistym dobrego wyniku
		int pozycja = (Prezydent.Kraina * 9) + Prezydent.Poziom;

		if (procentP >= Prezydent.Stars1 && procentP > Prezydent.Done [pozycja]) {
			Prezydent.Done [pozycja] = procentP;
			Prezydent.Punkty [pozycja] = Mathf.RoundToInt (PodsumowaniePunktyRazem * (procentP + 1));    		

			Prezydent.Stars [pozycja] = 1;
			if (procentP >= Prezydent.Stars2) {
				Prezydent.Stars [pozycja] = 2;
			}
			if (procentP >= Prezydent.Stars3) {
				Prezydent.Stars [pozycja] = 3;
			}

			SaveLoad.Save ();
		}


    	// Saves with the same rule, then advances: Poziom 9 of Kraina 2 becomes Poziom 1 of Kraina
    	// 3, and going past Kraina 8 loads the "End" scene instead.
    	Prezydent.Poziom++;
    	if (Prezydent.Poziom > 9) {
    		Prezydent.Kraina++;
    		if (Prezydent.Kraina > 8) {
				StartCoroutine (LoadAfterWait ("End")); 
				return;
    		} else {
    			Prezydent.Poziom = 1;
    		}
    	}
		StartCoroutine (LoadAfterWait ("Poziom")); 
	}

	IEnumerator LoadAfterWait(string levelName) {
		// Waits half a second of scaled time before loading the scene; Destroy(this) removes only
		// this component.
		yield return new WaitForSeconds(0.5f); // wait a little to let something finish
		Application.LoadLevel(levelName); // start a new level loading
		Destroy (this); // destroy this object
   }

    // start menu
    public void LoadStartMenu()
    {
		// Loads the "Start" scene after the same half-second delay.
		StartCoroutine (LoadAfterWait ("Start")); 
	}


    // gui
    void OnGUI()
    {
    }

}
