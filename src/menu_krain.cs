/*
 * Drives the world selection screen. Awake totals the points of slots 1 to 81 into the first
 * canvas text and sets Prezydent.dopref to 2 so the preferences screen comes back here. Start
 * unlocks world 1 always and each later world only when all nine levels of the world before it are
 * done. LoadLevel stores the world and, after delays around a Skala call on every button, loads
 * the level menu.
 */
using UnityEngine;
using System.Collections;

public class menu_krain : MonoBehaviour {


	public UnityEngine.UI.Text score;
	private int punkty;
	private Sprite[] textury;
	private Sprite[] zaslania;
	
	// Use this for initialization
	void Awake () {
		punkty=0;
		// Total score over slots 1..81, the nine worlds of nine levels.
		for (int i=0; i<9; i=i+1) 
		{
			for (int j=0; j<9; j=j+1) 
			{
				// Slot index i*9+j+1 spans 1..81; world 3 (i=2), level 4 (j=3) reads slot 22.
				punkty=punkty+Prezydent.Punkty[i*9+j+1];
			}
		}

		UnityEngine.UI.Text TextScore=GameObject.Find("Canvas").GetComponentInChildren<UnityEngine.UI.Text>(); 
		TextScore.text=punkty.ToString();

		Prezydent.dopref=2;

		zaslania=Resources.LoadAll<Sprite>("MenuZakrycie");

	}
	
	void Start () {

		string name;
		for (int k=0; k<9; k=k+1)
		{
			// The custom numeric format keeps the letters literally and puts the number at the 0,
			// so 3 gives Button 3.
			name=(k+1).ToString("Button 0");
			GameObject.Find (name).GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled=false;
		}

		//elementy zakryte we wszystkich starterach
		GameObject.Find ("ImageZakrycie 1").GetComponent<UnityEngine.UI.Image>().enabled=false;
		GameObject.Find ("Button 1").GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled=true;

		int sum;
		for (int k=2; k<10; k=k+1)
		{
			sum=0;
			for (int l=0; l<9; l=l+1)
			{
				// Counts done levels of world k-1; for k=3 that is slots 10..18.
				if(Prezydent.Done[(k-2)*9+l+1]>0)
				{
					sum=sum+1;
				}
			}
			
			name=(k).ToString("ImageZakrycie 0");	
			if (sum==9)
			{
				GameObject.Find (name).GetComponent<UnityEngine.UI.Image>().enabled=false;
				//wlacz odpowiedni przyciski
				string name2=(k).ToString("Button 0");
				GameObject.Find (name2).GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled=true;
			}
			else
			{
				GameObject.Find (name).GetComponent<UnityEngine.UI.Image>().enabled=true;
				string name2=(k).ToString("Button 0");	
				GameObject.Find (name2).GetComponent<Animator>().enabled=false;
			
				// The cover sprite index equals the count of done levels, 0..8, so zaslania needs
				// at least nine sprites; with 4 done, zaslania[4] is shown.
				if (sum==0)
				{	
					GameObject.Find (name).GetComponent<UnityEngine.UI.Image>().overrideSprite=zaslania[0];

				}
				else
				{
					GameObject.Find (name).GetComponent<UnityEngine.UI.Image>().overrideSprite=zaslania[sum];
				}
			}

		}


	}
	
	// Update is called once per frame
	void Update () {
	
		
	}


	public void ExitGame()
	{
		StartCoroutine(ExitAfterWait());
	}

	public void LoadLevel(int i)
	{
		GameObject.Find ("ImageLoading").GetComponent<UnityEngine.UI.Image>().enabled=true;
		// Buttons pass 1..9 and Kraina is stored 0-based, so button 1 gives world 0.
		Prezydent.Kraina=i-1;
		StartCoroutine(LoadAfterWait("MenuPoziom"));
	}

	public void DestroyScene()
	{
		string nazwa;
		for (int i=1; i<10; i++)
			{
			nazwa=i.ToString("Button 0");
			GameObject.Find (nazwa).GetComponent<ObslugaButtonow>().Skala(0.25f,new Vector3(0,0,0),new Vector3(1,1,1));
			}
			GameObject.Find ("Button Prefs").GetComponent<ObslugaButtonow>().Skala(0.25f,new Vector3(0,0,0),new Vector3(1,1,1));
	}



	IEnumerator DestroyAfterWait()
	{
		yield return new WaitForSeconds(0.5f);
	}

	IEnumerator LoadAfterWait(string levelName)
	{
		yield return new WaitForSeconds(0.3f);
		DestroyScene();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel(levelName);
		Destroy(this);
		
	
	}

	public void LoadResetLevel()
	{
		StartCoroutine(LoadAfterWait("MenuPreferencje"));	
	}

	IEnumerator ExitAfterWait()
	{
		
		yield return new WaitForSeconds(0.5f);
		Application.Quit();
		Destroy(this);
	}
}
