/*
 * Animates a UI element over a set duration. Each public starter resets the progress and picks a
 * mode. Update then adds deltaTime divided by the duration to the progress and lerps position,
 * scale, or scale plus Image colour. When the progress passes 1, the mode goes back to idle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObslugaButtonow : MonoBehaviour
{
    public Vector3 MiejscePunktu;
    public Vector3 MiejsceDocelowe;
    private Vector3 RozmiarPunktu;
    private Vector3 RozmiarDocelowy;
    private float ruch;
    private int czynnosc;
    private float ratePunktacja;
    private Image rend;

    /// <summary>
    /// Kol1 has zero alpha, so mode 2 fades the Image in towards Kol2 while it shrinks from 3 to 1.
    /// </summary>
    Color Kol1 = new Color(1, 0, 0, 0);
    Color Kol2 = new Color(0.32f, 0.18f, 0.18f, 0.73f);

    // Use this for initialization
    void Start ()
    {
        rend = GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        //czynnosc == 0 - spij
        //czynnosc == 1 - przesuniecie
        //czynnosc == 2 - skalowanie i zmiana koloru
        //czynnosc == 3 - skalowanie
        if (czynnosc != 0)
        {
            if (czynnosc == 1)
            {
                ruch += Time.deltaTime * ratePunktacja;
                transform.position = Vector3.Lerp(MiejscePunktu, MiejsceDocelowe, ruch);
            }
            if (czynnosc == 2)
            {
                ruch += Time.deltaTime * ratePunktacja;
                transform.localScale = Vector3.Lerp(RozmiarPunktu, RozmiarDocelowy, ruch);
                rend.color = Vector4.Lerp(Kol1,Kol2,ruch);
            }
            if (czynnosc == 3)
            {
                ruch += Time.deltaTime * ratePunktacja;
                transform.localScale = Vector3.Lerp(RozmiarPunktu, RozmiarDocelowy, ruch);
            }
            // Lerp clamps at 1, so the element stays on its end values; going back to mode 0 stops
            // the per-frame writes.
            if(ruch > 1.0f)
            {
                czynnosc = 0;
            }
        }
	}
    
    public void Przesun(float czas)
    {
        ruch = 0;
        czynnosc = 1;
        // The rate is the reciprocal of the duration: czas 0.5 gives 2 per second, so the progress
        // reaches 1 after half a second.
        ratePunktacja = 1 / czas;
    }
    public void Skaluj(float czas)
    {
        //wyznaczenie skali
        RozmiarDocelowy = new Vector3(1, 1, 1);
        RozmiarPunktu = new Vector3(3, 3, 3);
        ruch = 0;
        czynnosc = 2;
        ratePunktacja = 1 / czas;
    }
    public void Skala(float czas, Vector3 Docelowy, Vector3 Zrodlowy)
    {
        //wyznaczenie skali
        RozmiarDocelowy = Docelowy;
        RozmiarPunktu = Zrodlowy;
        ruch = 0;
        czynnosc = 3;
        ratePunktacja = 1 / czas;
    }
}
