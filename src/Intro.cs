/*
 * Shows the intro for timeToDisplayImage seconds after Start, then OnGUI loads the Start scene.
 */
using UnityEngine;

public class Intro : MonoBehaviour {
	
	public float timeToDisplayImage;
	
	private float timeForNextLevel;

	public void Start()
	{
		Prezydent.uruchomiony = 0;
		timeForNextLevel = Time.time + timeToDisplayImage;
	}
			
	public void OnGUI() {

		if (Time.time >= timeForNextLevel)
		{
			Application.LoadLevel ("Start");
		}
	}
}
