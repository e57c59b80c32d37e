/*
 * Runs the preferences screen. Awake shows the muzykaTN and efektyTN marks when music or effects
 * are off; SwitchButton flips a mark, updates Prezydent and the SoundHolder audio, then saves and
 * reloads. ResetUstawien opens a yes/no dialog with the other buttons blocked, and ClosePytanie
 * clears progress on a yes before closing it. ExitGame returns to the screen recorded in
 * Prezydent.dopref.
 */
using UnityEngine;
using System.Collections;

public class menu_preferencje : MonoBehaviour {

	public UnityEngine.UI.Image Pytanie;
	public UnityEngine.UI.Button tak;
	public UnityEngine.UI.Button nie;
	public UnityEngine.UI.Image muzykaTN;
	public UnityEngine.UI.Image efektyTN;
	/// <summary>
	/// Indexes 1..6 hold Button 1..Button 6 from Awake; index 0 stays null and every loop starts at
	/// 1.
	/// </summary>
	private GameObject[] klawisze=new GameObject[7];
	
	// Use this for initialization
	void Awake () {

		string name;
		for (int i=1; i<7; i++)
		{
			name=(i).ToString("Button 0");
			klawisze[i]=GameObject.Find (name);
		}
		
		if (Prezydent.MusicOff==0) {
			muzykaTN.enabled=false;
		}
		else {
			muzykaTN.enabled=true;
		}
		if (Prezydent.EffectsOff==0) {
			efektyTN.enabled=false;
		}
		else {
			efektyTN.enabled=true;
		}

	}

	void Start () {
	
	}

	void Update () {
	}

	public void SwitchButton(GameObject go)
	{
			if (go.GetComponent<UnityEngine.UI.Image>().enabled) {
				go.GetComponent<UnityEngine.UI.Image>().enabled=false;
			}
			else {
				go.GetComponent<UnityEngine.UI.Image>().enabled=true;
			}
		// A visible mark means off: showing muzykaTN sets MusicOff to 1 and disables the
		// SoundHolder source; hiding it sets 0, enables the source and restarts play.
		if(go.GetComponent<UnityEngine.UI.Image>()==muzykaTN)
		{
			muzykaTN.enabled=go.GetComponent<UnityEngine.UI.Image>().enabled;
			if (muzykaTN.enabled)
			{
				Prezydent.MusicOff=1; 
				GameObject.Find ("SoundHolder").GetComponent<AudioSource>().enabled=false;
				
			}
			else
			{
				Prezydent.MusicOff=0; 
				GameObject.Find ("SoundHolder").GetComponent<AudioSource>().enabled=true;
				GameObject.Find ("SoundHolder").GetComponent<AudioSource>().Play();
				
			}
			
		}
		if(go.GetComponent<UnityEngine.UI.Image>()==efektyTN)
		{
			efektyTN.enabled=go.GetComponent<UnityEngine.UI.Image>().enabled;
			if (efektyTN.enabled)
			{
				Prezydent.EffectsOff=1;}
			else
			{
				Prezydent.EffectsOff=0; }
			
		}
		// Every toggle, even on an image that is neither mark, is written out and read back at
		// once.
		SaveLoad.Save();
		SaveLoad.Load();
	}

	IEnumerator ButtonWait(float czas)
	{
		yield return new WaitForSeconds(czas);
	}

	public void OpenFacebookPage() {

				string fbUrl = "https://www.facebook.com/YOUR_PAGE";
				string packageId = "fb://page/YOUR_PAGE_ID";
				// Opens the page through the installed app's own URI scheme, otherwise through the
				// https address.
				bool installed = checkPackageAppIsPresent("com.facebook.katana");
				if (installed){
						Application.OpenURL(packageId);
				} else {
						Application.OpenURL(fbUrl);
				}
		}

	private bool checkPackageAppIsPresent(string package){
		
		// Android only: walks the installed package list from the current activity's
		// PackageManager and compares each packageName exactly, returning false if none matches.
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaObject pm = ca.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject appList = pm.Call<AndroidJavaObject>("getInstalledPackages", new object[]{0});
		int size = appList.Call<int>("size");
		for(int i=0; i<size; i++) {
			AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get", new object[]{i});
			string appName = appInfo.Get<string>("packageName");
			if (appName.CompareTo(package) == 0 ) {
				return true;
				}
			}
		return false;
	} 

	public void OpenGooglePage() {
		string gspUrl = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";
		string packageN = "market://details?id=YOUR_APP_ID";
		bool installed = checkPackageAppIsPresent("com.android.vending");
		if (installed)
			Application.OpenURL(packageN);
		else
		{
			Application.OpenURL(gspUrl);
		}
	}


	public void ExitGame()
	{
		StartCoroutine(ExitAfterWait());
	}

	IEnumerator ExitAfterWait()
	{
		yield return new WaitForSeconds(0.1f);

		// dopref is 1 when coming from the start screen and 2 from the world menu; with any other
		// value no scene loads, yet the component is still destroyed.
		if (Prezydent.dopref==1)
		{
			Application.LoadLevel("Start");
		}
		if (Prezydent.dopref==2)
		{
			Application.LoadLevel("MenuKraina");
		}
		Destroy(this);
	}

	public void ResetUstawien()
	{
		Pytanie.enabled=true;
		tak.GetComponent<UnityEngine.UI.Image>().enabled=true;
		nie.GetComponent<UnityEngine.UI.Image>().enabled=true;
		for (int i=1; i<7; i=i+1) 
		{
			klawisze[i].GetComponent<UnityEngine.UI.Button>().enabled=false;
		}
		GameObject.Find ("ButtonExit").GetComponent<UnityEngine.UI.Button>().enabled=false;
	
		Pytanie.GetComponent<ObslugaButtonow>().Skala(0.3f,new Vector3(1,1,1),new Vector3(0,0,0));

	}

	public void ClosePytanie(int odpowiedz)
	{
		// Only odpowiedz 2 clears Done, Stars and Punkty in all 100 slots and saves; any other
		// value just closes the dialog.
		if(odpowiedz==2)
		{
			for (int i=0; i<100; i=i+1)
			{
				Prezydent.Done[i]=0;
				Prezydent.Stars[i]=0;
				Prezydent.Punkty[i]=0;
			}
			SaveLoad.Save();
			SaveLoad.Load();
		}
		Pytanie.GetComponent<ObslugaButtonow>().Skala(0.3f,new Vector3(0,0,0),new Vector3(1,1,1));
		// The dialog is hidden and the buttons re-enabled one second later in ClosePytanieWait,
		// after Skala has been started.
		StartCoroutine(ClosePytanieWait());
	}

	IEnumerator ClosePytanieWait()
	{
		yield return new WaitForSeconds(1f);
		Pytanie.GetComponent<UnityEngine.UI.Image>().enabled=false;
		tak.GetComponent<UnityEngine.UI.Image>().enabled=false;
		nie.GetComponent<UnityEngine.UI.Image>().enabled=false;
		for (int i=1; i<7; i=i+1) 
		{
			klawisze[i].GetComponent<UnityEngine.UI.Button>().enabled=true;
		}
		GameObject.Find ("ButtonExit").GetComponent<UnityEngine.UI.Button>().enabled=true;
	}


}
