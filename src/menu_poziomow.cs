/*
 * Builds the level screen for the world in Prezydent.Kraina. Start shows point totals, draws each
 * level's curves from the poziomy text asset onto the map texture in a three-by-three grid, then
 * unlocks the done levels plus the first one not done. LoadLevel records the level and start time
 * in Prezydent and loads the Poziom scene a second later; ExitAfterWait returns to the world menu
 * rather than quitting.
 */
using UnityEngine;
using System.Collections;

public class menu_poziomow : MonoBehaviour {

	
	private UnityEngine.UI.Text score;
	private int punkty;
	
	public static int currentLevel = 0;
	private Sprite[] textury;

	public UnityEngine.UI.Toggle ToggleX;
	public UnityEngine.UI.Toggle ToggleY;

	public Sprite StarSpriteOne;
	public Sprite StarSpriteTwo;
	public Sprite StarSpriteThree;

	
	// Use this for initialization
	void Awake () {
		if(Prezydent.devel==1) {
			GameObject.Find ("ScrollbarTYP").GetComponent<UnityEngine.UI.Scrollbar>().enabled=true;
			GameObject.Find ("TextTYP").GetComponent<UnityEngine.UI.Text>().enabled=true;
		}
		else
		{
			Destroy (GameObject.Find("ScrollbarTYP"));
			Destroy (GameObject.Find("TextTYP"));
		}
	}

	void Start () {

		punkty=0;
		for (int i=0; i<9; i=i+1) 
		{
			for (int j=0; j<9; j=j+1) 
			{
				punkty=punkty+Prezydent.Punkty[i*9+j+1];
			}
		}
		UnityEngine.UI.Text TextScore=GameObject.Find("Canvas").GetComponentInChildren<UnityEngine.UI.Text>(); 
		TextScore.text=punkty.ToString();



		Color32[] colorList = new [] { ToColor32(0x5D0000FF), ToColor32(0x752425FF), ToColor32(0x7E3B24FF), ToColor32(0x855023FF), ToColor32(0x793611FF), ToColor32(0x490F00FF), ToColor32(0x5B300AFF), ToColor32(0x613712FF), ToColor32(0x4D0000FF), ToColor32(0x6B0009FF)};

		UnityEngine.UI.Text TextPunkty=GameObject.Find("TextPunkty").GetComponent<UnityEngine.UI.Text>(); 
		int sum=0;
		for (int i=0; i<100; i=i+1) 
		{
			sum=sum+Prezydent.Punkty[i];
		}
		// Unlike the canvas total, this sums all 100 slots, 0 and 82..99 included.
		TextPunkty.text=sum.ToString();

		UnityEngine.UI.Image Mapka=GameObject.Find ("ImagePlansza 1").GetComponent<UnityEngine.UI.Image>();
		RuchMyszki.CzyscImage(Mapka.sprite.texture,new Color(0,0,0,0));
		Rect rectOfImage=new Rect();
		int col;
		int wie;
		TextAsset textAsset = Resources.Load("poziomy") as TextAsset;
		string[] lines = (textAsset.text).Split ("\n"[0]);
		string[] number;
		
		bool d = false;
		int a=9999; 
		int aa=0;
		Vector2 pocz=new Vector2();
		Vector2 kon=new Vector2();
		Vector2 cpocz=new Vector2();
		Vector2 ckon=new Vector2();
		
		
		for (int i=0; i<(lines.Length-1); i++)
		{
			if(lines[i].Trim().Substring(0,3)=="lvl")
			{d=false;
				// A header such as lvl0012 sets a from the four digits after lvl, here 12, and
				// resets d.
				a=int.Parse(lines[i].Trim().Substring(3,4));}
			
			if (a<(Prezydent.Kraina*9+1) || a>(Prezydent.Kraina*9+9))
			{d=false;}
			
			// Once a selected level's first data line is drawn d stays true, so every later line
			// up to the next header is drawn for it too; on the header itself i is moved on to the
			// data line below.
			if ((a>=(Prezydent.Kraina*9+1) && a<=((Prezydent.Kraina+1)*9)) || d)
			{
				if(lines[i].Trim()!="lvl9999")
				{
					if (!d) 
					{i=i+1;}
					// aa is the level within the world, 1..9, three per row: aa=5 gives wie=1,
					// col=1, so the cell starts at x=161, y=257, one pixel apart from its 160x256
					// neighbours.
					aa=a-Prezydent.Kraina*9;
					wie=(aa-1)/3;
					col=aa-1-3*wie;
					rectOfImage.x=160*col+col;
					rectOfImage.y=256*wie+wie;
					rectOfImage.width=160;
					rectOfImage.height=256;
					
					// A data line must hold a multiple of eight values: start point, start
					// control, end point, end control, each x,y in cell units; InvariantCulture
					// keeps the dot as decimal mark on any locale.
					number = lines[i].Split (","[0]);
					
					for (int k=0; k<number.Length; k=k+8)
					{
						pocz.x=float.Parse(number[k].Trim(), System.Globalization.CultureInfo.InvariantCulture);
						pocz.y=float.Parse(number[k+1].Trim(), System.Globalization.CultureInfo.InvariantCulture);
						cpocz.x=float.Parse(number[k+2].Trim(), System.Globalization.CultureInfo.InvariantCulture);
						cpocz.y=float.Parse(number[k+3].Trim(), System.Globalization.CultureInfo.InvariantCulture);
						kon.x=float.Parse(number[k+4].Trim(), System.Globalization.CultureInfo.InvariantCulture);
						kon.y=float.Parse(number[k+5].Trim(), System.Globalization.CultureInfo.InvariantCulture);
						ckon.x=float.Parse(number[k+6].Trim(), System.Globalization.CultureInfo.InvariantCulture);
						ckon.y=float.Parse(number[k+7].Trim(), System.Globalization.CultureInfo.InvariantCulture);
						
						{
							// Each curve is drawn as 25 straight pieces, each in a random colour
							// from colorList; y is flipped against the texture height so cell y=0
							// lies at the top of the cell.
							Vector3 cvv=CalculateBezierPointM(0,pocz,cpocz,ckon,kon);
							int segmentNum=25;
							for (int nn = 1; nn <= segmentNum; nn++)
							{
								float t=nn/(float)segmentNum;
								Vector3 v=CalculateBezierPointM(t,pocz,cpocz,ckon,kon);
								Drawing.PaintLine(new Vector2(cvv.x*rectOfImage.width+rectOfImage.x, Mapka.sprite.texture.height-cvv.y*rectOfImage.height-rectOfImage.y), new Vector2(v.x*rectOfImage.width+rectOfImage.x, Mapka.sprite.texture.height-v.y*rectOfImage.height-rectOfImage.y), 2, colorList[Random.Range(0,colorList.Length)], 1,Mapka.sprite.texture);
								cvv=v;
							}
						}
					}
					d=true;
				}
			}
		}

		
		// Without Apply the painted pixels would not reach the displayed texture.
		Mapka.sprite.texture.Apply();

		string name;
		int j2=0;
		for (j2=0; j2<9; j2=j2+1)
		{
			name=(j2+1).ToString("Button 0");
			GameObject.Find (name).GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled=false;
			GameObject.Find (name).GetComponent<Animator>().enabled=false;
			name=(j2+1).ToString("ImageGwiazdki 0");
			GameObject.Find (name).GetComponent<UnityEngine.UI.Image>().enabled=false;
			
		}

		
		

		// Only an unbroken run of done levels from level 1 unlocks; Done is read before j2<9, so
		// at j2=9 it reads slot Kraina*9+10, below 100 for Kraina up to 8.
		for (j2=0; Prezydent.Done[Prezydent.Kraina*9+j2+1]>0 && j2<9; j2=j2+1)
		{

			name=(j2+1).ToString("ImageZakrycie 0");
			GameObject.Find (name).GetComponent<UnityEngine.UI.Image>().enabled=false;
			name=(j2+1).ToString("Button 0");
			GameObject.Find (name).GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled=true;
			GameObject.Find (name).GetComponent<Animator>().enabled=true;

			name=(j2+1).ToString("ImageGwiazdki 0");
			UnityEngine.UI.Image Gwiazda=GameObject.Find (name).GetComponent<UnityEngine.UI.Image>();
			// Stars 1..3 pick the matching sprite; any other value keeps the star hidden.
			if (Prezydent.Stars[Prezydent.Kraina*9+j2+1]==0)
			{
				Gwiazda.enabled=false;
			}
			if (Prezydent.Stars[Prezydent.Kraina*9+j2+1]==1) 
			{
				Gwiazda.sprite=StarSpriteOne;
				Gwiazda.enabled=true;
			}
			if (Prezydent.Stars[Prezydent.Kraina*9+j2+1]==2) 
			{
				Gwiazda.sprite=StarSpriteTwo;
				Gwiazda.enabled=true;
			}
			if (Prezydent.Stars[Prezydent.Kraina*9+j2+1]==3) 
			{
				Gwiazda.sprite=StarSpriteThree;
				Gwiazda.enabled=true;
			}

		}
		// The first level not done is unlocked too, without stars.
		if(j2<9) 
		{
			name=(j2+1).ToString("ImageZakrycie 0");
			GameObject.Find (name).GetComponent<UnityEngine.UI.Image>().enabled=false;
			name=(j2+1).ToString("Button 0");
			GameObject.Find (name).GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled=true;
			GameObject.Find (name).GetComponent<Animator>().enabled=true;
		}
	}
	
	void Update() {
	}

	void OnGUI()
	{

	}


	public void ExitGame()
	{
	StartCoroutine(ExitAfterWait());
	}

	public void LoadLevel(int i)
	{
		GameObject.Find ("ImageLoading").GetComponent<UnityEngine.UI.Image>().enabled=true;
		Prezydent.Poziom=i;
		Prezydent.czasstart=Time.realtimeSinceStartup;
		StartCoroutine(LoadAfterWait("Poziom"));

	}

	IEnumerator LoadAfterWait(string levelName)
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel(levelName);
		Destroy(this);
	}

	
	IEnumerator ExitAfterWait()
	{

		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel("MenuKraina");
		Destroy(this);
		
	} 

	/// <summary>
	/// Cubic Bezier with p0, p3 as ends and p1, p2 as control points: t=0 returns p0, t=1 returns
	/// p3; Vector2 arguments are widened with z=0.
	/// </summary>
	public Vector3 CalculateBezierPointM(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
	{
		float u = 1 - t;		

		float tt = t*t;
		float uu = u*u;
		float uuu = uu*u;
		float ttt = tt*t;
		
		Vector3 p = uuu * p0;
		p += 3 * uu * t * p1;
		p += 3 * u * tt * p2;
		p +=  ttt * p3;
		
		return p;

	}

	/// <summary>
	/// Reads HexVal as RRGGBBAA: 0x11223344 gives R=0x11, G=0x22, B=0x33, A=0x44.
	/// </summary>
	public Color32 ToColor32(uint HexVal)
	{
		byte R = (byte)((HexVal >> 24) & 0xFF);
		byte G = (byte)((HexVal >> 16) & 0xFF);
		byte B = (byte)((HexVal >> 8) & 0xFF);
		byte A = (byte)((HexVal) & 0xFF);

		return new Color32(R, G, B, A);
	}

	public void ChangeTYP(){
				// Maps the scrollbar value 0..1 to 1..10: 0 gives 1, 0.5 gives CeilToInt(4.5)+1=6,
				// 1 gives 10.
				int i=Mathf.CeilToInt(GameObject.Find("ScrollbarTYP").GetComponent<UnityEngine.UI.Scrollbar>().value*9)+1;
			   GameObject.Find("TextTYP").GetComponent<UnityEngine.UI.Text>().text=i.ToString();
			   Prezydent.typ_ruchu=i;
		}
}
