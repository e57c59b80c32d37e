using UnityEngine;
using System.Collections;

/// <summary>
/// Start screen. It loads saved progress, sets the music state and opens the other menus after a
/// short delay.
/// </summary>
public class Startowe : MonoBehaviour {

	public Sprite ObrazStart;
	private string tekstP;
	private UnityEngine.UI.Button btn1;
	private UnityEngine.UI.Button btn2;
	private Sprite[] textury;

	// Use this for initialization
	void Start () {

		textury = Resources.LoadAll<Sprite>("KalamarzAnim");
		
		// These session values are set before SaveLoad.Load, so any field that Load restores
		// replaces what is set here.
		Prezydent.initPrezydent();
		Prezydent.Poziom=0;
		Prezydent.Kraina=0;
		Prezydent.testowe=0;
		// dopref tells the settings screen where its exit returns: 1 goes back to "Start".
		Prezydent.dopref=1;
		Prezydent.devel=0;
		SaveLoad.Load();
		Prezydent.uruchomiony=1;
		
		// MusicOff==1 means music is off, so the looping source on SoundHolder is disabled rather
		// than played.
		if  (Prezydent.MusicOff==1) {
			GameObject.Find ("SoundHolder").GetComponent<AudioSource>().enabled=false;
		}
		else {
			GameObject.Find ("SoundHolder").GetComponent<AudioSource>().enabled=true;
			GameObject.Find ("SoundHolder").GetComponent<AudioSource>().Play();
		}


	}


	void Update () {
	}


	public void ExitGame()
	{
		StartCoroutine(ExitAfterWait());
	}

	public void LoadLevel()
	{
		StartCoroutine(LoadAfterWait("MenuKraina"));
	}

	public void LoadDevelop()
	{
		// Slots 1..81 (nine worlds of nine levels) are marked done with stars and points. Slot 0 and
		// slots 82..99 are cleared.
		for (int v=0; v<100; v++)
		{
			if (v>81||v==0)
			{
				Prezydent.Done[v]=0;
				Prezydent.Stars[v]=0;
				Prezydent.Punkty[v]=0;
			}
			else
			{
				Prezydent.Done[v]=93;
				Prezydent.Stars[v]=2;
				Prezydent.Punkty[v]=10000;
			}
		
		}
		Prezydent.devel=1;
		Prezydent.Stars1=0.25f;
		Prezydent.Stars2=0.35f;
		Prezydent.Stars3=0.46f;
		// Save then Load so the in-memory state matches what was just written.
		SaveLoad.Save();
		SaveLoad.Load();
		StartCoroutine(LoadAfterWait("MenuKraina"));	
	}


	public void LoadResetLevel()
	{
		StartCoroutine(LoadAfterWait("MenuPreferencje"));	
	}


	IEnumerator LoadAfterWait(string levelName)
	{
		// The half-second wait lets the button animation play before the scene changes.
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(levelName);
		Destroy(this);
	}

	IEnumerator ExitAfterWait()
	{
		yield return new WaitForSeconds(0.5f);
		Application.Quit();
		Destroy(this);
	}
}
