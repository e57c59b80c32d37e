using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Koniec : MonoBehaviour
{
    public Text score;

    void Start()
    {
        int c = 0;
        // Sums only entries 1 to 81 (index x * 9 + y + 1, a 9 by 9 block) of the 100 saved scores.
        for (int x = 0; x < 9; x++)
        {
            for (int y = 0; y < 9; y++)
            {
                c = c + Prezydent.Punkty[x * 9 + y + 1];
            }
        }
        score.text = c.ToString();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void BackToMainMenu()
    {
        // Clears the current selection before the level menu loads.
        Prezydent.Kraina = 0;
        Prezydent.Poziom = 0;
        StartCoroutine(LoadAfterWait("MenuPoziom"));
    }

    IEnumerator LoadAfterWait(string levelName)
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(levelName);
        Destroy(this);
    }

    public void LoadStartMenu()
    {
        StartCoroutine(LoadAfterWait("Start"));
    }

}
