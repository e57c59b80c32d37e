/*
 * Runs one numbered route point together with the RuchMyszki component on PlaneDraw, which holds
 * the current index, the point count, the start time and the end flag. A trigger entry on the
 * first point starts the game. On the current point, it flies that point to a grid slot and
 * activates the next one. On the last point, it also sets the end flag when the point arrives.
 * Update animates according to stan: -1 is pop-in, 1 or 2 is the flight to the grid, 3 is the
 * scoring drop, and anything else is idle.
 */
using UnityEngine;

public class ObslugaPunktu : MonoBehaviour {

    public Vector3 MiejscePunktu;
    public Vector3 MiejsceDocelowe;
    public int stan;
    private Vector3 RozmiarPunktu;
    private Vector3 RozmiarDocelowy;
    private GameObject go;
    private float ruch;
    private int PunktowLacznie;
    private float sz;
    private float wy;
    public int zaliczony;
    private float ratePunktacja = 1.1111112f;
    private float rateNowy = 1.25f;
    private float skalaPunktow = 0.4f;
    private int punktowWLinii = 22;
    
    // Use this for initialization
    void Awake ()
    {
        
        go = GameObject.Find("PlaneDraw");
        
    }

    // Use this for initialization
    void Start ()
    {
        PunktowLacznie = go.GetComponent<RuchMyszki>().PunktyNaTrasie;
        RozmiarPunktu = new Vector3(1, 1, 1);
        RozmiarDocelowy = RozmiarPunktu * skalaPunktow;
        stan = -2;
        // These full-size bounds, multiplied by skalaPunktow, give the grid cell size.
        sz = GetComponent<Renderer>().bounds.size.x;
        wy = GetComponent<Renderer>().bounds.size.y;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (stan > 0 && stan<3)
        {
            ruch += Time.deltaTime * ratePunktacja;
            transform.position = Vector3.Lerp(MiejscePunktu, MiejsceDocelowe, ruch);
            transform.localScale = Vector3.Lerp(RozmiarPunktu, RozmiarDocelowy, ruch);

            // On arrival the point is marked zaliczony; stan 2, the last point, also sets
            // RuchMyszki.koniec.
            if (ruch > 1.0f)
            {
                transform.position = MiejsceDocelowe;
                transform.localScale = RozmiarDocelowy;
                zaliczony = 1;
                if(stan==2)
                {
                    go.GetComponent<RuchMyszki>().koniec = 1;
                    stan = 0;
                }
                else
                {
                    stan = 0;
                }
            }
        }

        if (stan == 3)
        {
            ruch += Time.deltaTime * ratePunktacja;
            transform.position = Vector3.Lerp(MiejscePunktu, MiejsceDocelowe, ruch);
            transform.localScale = Vector3.Lerp(RozmiarPunktu, RozmiarDocelowy, ruch);

            if (ruch > 1.0f)
            {
                GetComponent<Renderer>().enabled = false;
            }
        }


        if (stan == -1)
        {
            ruch += Time.deltaTime * rateNowy;

            float Skala = 5;
            // Bounce-in curve clamped to 0 to 4: near ruch 0 it is about -4, so it shows as 0. It
            // peaks at about 1.9 at ruch 0.3, is about 0.59 at 0.5, and settles near 1 at ruch 1,
            // after about 0.8 s.
            float fx = 1 - (Mathf.Sin(3.14f*Skala*ruch)) / (3.14f * Skala * ruch) * Mathf.Abs(Mathf.Sin(3.14f * ruch) / (3.14f * ruch)) * 5;

            if (fx < 0)
            {
                fx = 0;
            }
            if (fx > 4)
            {
                fx = 4;
            }
            transform.localScale = new Vector3(fx, fx, fx);
            if (ruch > 1.0f)
            {

                stan = -2;

            }
        }

        
    }
    private void OnTriggerEnter(Collider other)
    {
        int n = go.GetComponent<RuchMyszki>().PunktNaTrasie;
        //ostatni
        if (transform.name == (PunktowLacznie-1).ToString("Punkt000") && stan < 0 && PunktowLacznie-1==n)
        {
            // Index from the name: Punkt025 gives a 24. With 22 per row that is row x 1 and column
            // y 2, so the slot is two scaled widths plus one width right of the view's left edge,
            // and one scaled height lower.
            int a = int.Parse(transform.name.Substring(5, 3))-1;
            int y; int x = Mathf.FloorToInt(a / punktowWLinii);
            y = a - x*punktowWLinii;
            MiejsceDocelowe = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0, 0,0)).x + sz * skalaPunktow * y + sz, 5 - wy * 0.8f-wy*skalaPunktow*x, 0);
            stan = 2;
            ruch = 0f;
        }
        else
        {
            //pierwszy

            if (transform.name == "Punkt000" && go.GetComponent<RuchMyszki>().CzasStart == -1)
            {
                // CzasStart -1 means not started; the first point stamps the time, hides itself
                // and activates point 1.
                go.GetComponent<RuchMyszki>().CzasStart = Time.realtimeSinceStartup;
                go.GetComponent<RuchMyszki>().StartGry();
                GameObject.Find("Punkt000").GetComponent<Renderer>().enabled = false;
                Nowy();
            }
            else
            {
                
                // Only the current index is collected, and only after the start.
                if(transform.name == n.ToString("Punkt000") && go.GetComponent<RuchMyszki>().CzasStart != -1 && stan<0)
                {
                    int a = int.Parse(transform.name.Substring(5, 3))-1;
                    int y; int x = Mathf.FloorToInt(a / punktowWLinii);
                    y = a - x * punktowWLinii;
                    MiejsceDocelowe = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0)).x + sz * skalaPunktow * y + sz, 5-wy*0.8f - wy*skalaPunktow * x , 0);
                    stan = 1;
                    ruch = 0f;
                    Nowy();
                }

            }
        }
    }
    public void Punktacja()
    {
        float rozmiar = 3;
        wy = GetComponent<Renderer>().bounds.size.y;
        MiejsceDocelowe = MiejscePunktu + new Vector3(0f,-0.25f*wy*rozmiar,0f);
        RozmiarPunktu = new Vector3(0.5f, 0.5f, 0.5f);
        RozmiarDocelowy = RozmiarPunktu * rozmiar;
        ratePunktacja = 5.0f;
        stan = 3;
        ruch = 0;
    }

    private void Nowy()
    {
        // The shared index is advanced first; then that point is found by its padded name, shown
        // and given the pop-in.
        go.GetComponent<RuchMyszki>().PunktNaTrasie++;
        int a = go.GetComponent<RuchMyszki>().PunktNaTrasie;
        GameObject go1 = GameObject.Find(a.ToString("Punkt000"));
        go1.GetComponent<Renderer>().enabled = true ;
        go1.GetComponent<ObslugaPunktu>().ruch = 0;
        go1.GetComponent<ObslugaPunktu>().stan = -1;
    }
}
