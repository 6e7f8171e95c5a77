/*
 * Keeps a four-slot history of play records in PlayerPrefs, each slot holding a date string,
 * wynik, pudlo, liczbaKlikniec and czasGry, plus a pending record under keys ending in _new. On
 * Start it loads every key. If the pending date differs from the newest slot's date, it shifts the
 * history down one slot, drops the oldest and writes everything back, so reopening the screen with
 * the same pending record shifts nothing. The slots are drawn into text fields every frame, and
 * ZerujWyniki clears all slots and the pending record.
 */
using UnityEngine;
using UnityEngine.UI;

public class Statistics : MonoBehaviour
{
    /// <summary>
    /// Suffixes mark slots: no suffix is the newest record, _1 to _3 are older ones, and _new is
    /// the pending record read from storage.
    /// </summary>
    private int pudlo;
    private int pudlo_1;
    private int pudlo_2;
    private int pudlo_3;
    private int pudlo_new;

    private int wynik;
    private int wynik_1;
    private int wynik_2;
    private int wynik_3;
    private int wynik_new;

    private int liczbaKlikniec;
    private int liczbaKlikniec_1;
    private int liczbaKlikniec_2;
    private int liczbaKlikniec_3;
    private int liczbaKlikniec_new;

    private float czasGry;
    private float czasGry_1;
    private float czasGry_2;
    private float czasGry_3;
    private float czasGry_new;

    /// <summary>
    /// Dates are compared as plain strings to tell a fresh pending record from one already moved
    /// into the history.
    /// </summary>
    private string dataGry;
    private string dataGry_1;
    private string dataGry_2;
    private string dataGry_3;
    private string dataGry_new;

    /// <summary>
    /// Text targets for each slot; every one needs a Text component, or the
    /// GetComponent&lt;Text&gt;() calls in WyswietlWyniki return null and the .text access throws.
    /// </summary>
    public GameObject DataGry_1;
    public GameObject Wynik_1;
    public GameObject NieTrafione_1;
    public GameObject LiczbaProb_1;
    public GameObject CzasGry_1;
    
    public GameObject DataGry_2;
    public GameObject Wynik_2;
    public GameObject NieTrafione_2;
    public GameObject LiczbaProb_2;
    public GameObject CzasGry_2;

    public GameObject DataGry_3;
    public GameObject Wynik_3;
    public GameObject NieTrafione_3;
    public GameObject LiczbaProb_3;
    public GameObject CzasGry_3;
    
    public GameObject DataGry;
    public GameObject Wynik;
    public GameObject NieTrafione;
    public GameObject LiczbaProb;
    public GameObject CzasGry;


    void Start()
    {
        pobierzZapisaneWyniki();
    
        // If neither date key exists, both fields are null and nothing shifts; after ZerujWyniki
        // both are empty strings, so nothing shifts either.
        if (dataGry != dataGry_new)
        {
            zaktualizujWyniki();   
        }
        
        WyswietlWyniki();
        Debug.Log("DataGry " + dataGry);
        Debug.Log("DataGry_new " + dataGry_new);



    }

    // Update is called once per frame
    void Update()
    {
        // Redraws every frame, so values changed by ZerujWyniki appear on the next frame without
        // reloading the scene.
        WyswietlWyniki();

    }

    /// <summary>
    /// Each field shifts from the oldest slot toward the newest, so _3 takes _2 before _2 is
    /// overwritten by _1; the reverse order would copy one value into every slot. E.g. wynik 7, 5,
    /// 3, 1 with wynik_new 9 becomes 9, 7, 5, 3, and the 1 is lost.
    /// </summary>
    public void zaktualizujWyniki()
    {
        Debug.Log("AKTUALIZUJE WYNIKI");

        pudlo_3 = pudlo_2; 
        pudlo_2 = pudlo_1;
        pudlo_1 = pudlo;
        pudlo = pudlo_new;
        
        wynik_3 = wynik_2; 
        wynik_2 = wynik_1; 
        wynik_1 = wynik;
        wynik = wynik_new;

        liczbaKlikniec_3 = liczbaKlikniec_2;
        liczbaKlikniec_2 = liczbaKlikniec_1;
        liczbaKlikniec_1 = liczbaKlikniec;
        liczbaKlikniec   = liczbaKlikniec_new;

        czasGry_3 = czasGry_2;
        czasGry_2 = czasGry_1;
        czasGry_1 = czasGry;
        czasGry   = czasGry_new;

        dataGry_3 = dataGry_2; 
        dataGry_2 = dataGry_1; 
        dataGry_1 = dataGry;
        dataGry = dataGry_new;
        


        // Field names and storage keys differ: pudlo is saved as NieTrafione and liczbaKlikniec as
        // LiczbaProb; the _new keys are not rewritten, so the pending record stays in storage
        // after the shift.
        PlayerPrefs.SetString("DataGry", dataGry);
        PlayerPrefs.SetInt("Wynik", wynik);
        PlayerPrefs.SetInt("NieTrafione", pudlo);
        PlayerPrefs.SetInt("LiczbaProb", liczbaKlikniec);
        PlayerPrefs.SetFloat("CzasGry", czasGry);
       
        PlayerPrefs.SetString("DataGry_1", dataGry_1);
        PlayerPrefs.SetInt("Wynik_1", wynik_1);
        PlayerPrefs.SetInt("NieTrafione_1", pudlo_1);
        PlayerPrefs.SetInt("LiczbaProb_1", liczbaKlikniec_1);
        PlayerPrefs.SetFloat("CzasGry_1", czasGry_1);


        PlayerPrefs.SetString("DataGry_2", dataGry_2);
        PlayerPrefs.SetInt("Wynik_2", wynik_2);
        PlayerPrefs.SetInt("NieTrafione_2", pudlo_2);
        PlayerPrefs.SetInt("LiczbaProb_2", liczbaKlikniec_2);
        PlayerPrefs.SetFloat("CzasGry_2", czasGry_2);


        PlayerPrefs.SetString("DataGry_3", dataGry_3);
        PlayerPrefs.SetInt("Wynik_3", wynik_3);
        PlayerPrefs.SetInt("NieTrafione_3", pudlo_3);
        PlayerPrefs.SetInt("LiczbaProb_3", liczbaKlikniec_3);
        PlayerPrefs.SetFloat("CzasGry_3", czasGry_3);

        // Writes the changed prefs to disk now instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Each key is read only if present, so a missing key leaves its field at the default value:
    /// null for dates and zero for numbers.
    /// </summary>
    public void pobierzZapisaneWyniki()
    {
       Debug.Log("POBIERAM WYNIKI");
 
       if (PlayerPrefs.HasKey("DataGry_new")) 
            dataGry_new = PlayerPrefs.GetString("DataGry_new");
       if (PlayerPrefs.HasKey("Wynik_new")) 
            wynik_new = PlayerPrefs.GetInt("Wynik_new");
       if (PlayerPrefs.HasKey("NieTrafione_new")) 
            pudlo_new = PlayerPrefs.GetInt("NieTrafione_new");
       if (PlayerPrefs.HasKey("LiczbaProb_new")) 
            liczbaKlikniec_new = PlayerPrefs.GetInt("LiczbaProb_new");
       if (PlayerPrefs.HasKey("CzasGry_new")) 
             czasGry_new = PlayerPrefs.GetFloat("CzasGry_new");      
       
       
       //======================================================= 
       
       
        if (PlayerPrefs.HasKey("DataGry")) 
            dataGry = PlayerPrefs.GetString("DataGry");
        if (PlayerPrefs.HasKey("Wynik")) 
            wynik = PlayerPrefs.GetInt("Wynik");
        if (PlayerPrefs.HasKey("NieTrafione")) 
            pudlo = PlayerPrefs.GetInt("NieTrafione");
        if (PlayerPrefs.HasKey("LiczbaProb")) 
            liczbaKlikniec = PlayerPrefs.GetInt("LiczbaProb");
        if (PlayerPrefs.HasKey("CzasGry")) 
            czasGry = PlayerPrefs.GetFloat("CzasGry");      
       

        if (PlayerPrefs.HasKey("DataGry_1")) 
            dataGry_1 = PlayerPrefs.GetString("DataGry_1");
        if (PlayerPrefs.HasKey("Wynik_1")) 
            wynik_1 = PlayerPrefs.GetInt("Wynik_1");
        if (PlayerPrefs.HasKey("NieTrafione_1")) 
            pudlo_1 = PlayerPrefs.GetInt("NieTrafione_1");
        if (PlayerPrefs.HasKey("LiczbaProb_1")) 
            liczbaKlikniec_1 = PlayerPrefs.GetInt("LiczbaProb_1");
        if (PlayerPrefs.HasKey("CzasGry_1")) 
            czasGry_1 = PlayerPrefs.GetFloat("CzasGry_1");      
      
        if (PlayerPrefs.HasKey("DataGry_2")) 
            dataGry_2 = PlayerPrefs.GetString("DataGry_2");
        if (PlayerPrefs.HasKey("Wynik_2")) 
            wynik_2 = PlayerPrefs.GetInt("Wynik_2");
        if (PlayerPrefs.HasKey("NieTrafione_2")) 
            pudlo_2 = PlayerPrefs.GetInt("NieTrafione_2");
        if (PlayerPrefs.HasKey("LiczbaProb_2")) 
            liczbaKlikniec_2 = PlayerPrefs.GetInt("LiczbaProb_2");
        if (PlayerPrefs.HasKey("CzasGry_2")) 
            czasGry_2 = PlayerPrefs.GetFloat("CzasGry_2");      
  

        if (PlayerPrefs.HasKey("DataGry_3")) 
            dataGry_3 = PlayerPrefs.GetString("DataGry_3");
        if (PlayerPrefs.HasKey("Wynik_3")) 
            wynik_3 = PlayerPrefs.GetInt("Wynik_3");
        if (PlayerPrefs.HasKey("NieTrafione_3")) 
            pudlo_3 = PlayerPrefs.GetInt("NieTrafione_3");
        if (PlayerPrefs.HasKey("LiczbaProb_3")) 
            liczbaKlikniec_3 = PlayerPrefs.GetInt("LiczbaProb_3");
        if (PlayerPrefs.HasKey("CzasGry_3")) 
            czasGry_3 = PlayerPrefs.GetFloat("CzasGry_3");      
    }

    /// <summary>
    /// Dates are shown verbatim and times are cut to whole seconds, e.g. 12.7 shows as 12; the log
    /// line here repeats every frame because Update calls this method.
    /// </summary>
    public void WyswietlWyniki()
    { 
        Debug.Log("WYSWIETLAM WYNIKI");

            DataGry.GetComponent<Text>().text =  dataGry;
            Wynik.GetComponent<Text>().text =  "" + wynik;
            NieTrafione.GetComponent<Text>().text =  "" + pudlo;
            LiczbaProb.GetComponent<Text>().text =  "" + liczbaKlikniec;
            CzasGry.GetComponent<Text>().text =  "" + (int)czasGry;
            
            DataGry_1.GetComponent<Text>().text =  dataGry_1;
            Wynik_1.GetComponent<Text>().text =  "" + wynik_1;
            NieTrafione_1.GetComponent<Text>().text =  "" + pudlo_1;
            LiczbaProb_1.GetComponent<Text>().text =  "" + liczbaKlikniec_1;
            CzasGry_1.GetComponent<Text>().text =  "" + (int)czasGry_1;

            DataGry_2.GetComponent<Text>().text =  dataGry_2;
            Wynik_2.GetComponent<Text>().text =  "" + wynik_2;
            NieTrafione_2.GetComponent<Text>().text =  "" + pudlo_2;
            LiczbaProb_2.GetComponent<Text>().text =  "" + liczbaKlikniec_2;
            CzasGry_2.GetComponent<Text>().text =  "" + (int)czasGry_2;

            DataGry_3.GetComponent<Text>().text =  dataGry_3;
            Wynik_3.GetComponent<Text>().text =  "" + wynik_3;
            NieTrafione_3.GetComponent<Text>().text =  "" + pudlo_3;
            LiczbaProb_3.GetComponent<Text>().text =  "" + liczbaKlikniec_3;
            CzasGry_3.GetComponent<Text>().text =  "" + (int)czasGry_3;


    }

    /// <summary>
    /// Zeroes every slot and the pending record, both in memory and in storage; dates become empty
    /// strings, so the next Start sees equal dates and does not shift.
    /// </summary>
    public void ZerujWyniki()
    {
        pudlo_3 = 0;
        pudlo_2 = 0;
        pudlo_1 = 0;
        pudlo = 0;
        pudlo_new = 0;
        
        wynik_3 = 0;
        wynik_2 = 0; 
        wynik_1 = 0;
        wynik = 0;
        wynik_new = 0;

        liczbaKlikniec_3 = 0;
        liczbaKlikniec_2 = 0;
        liczbaKlikniec_1 = 0;
        liczbaKlikniec   = 0;
        liczbaKlikniec_new = 0;

        czasGry_3 = 0;
        czasGry_2 = 0;
        czasGry_1 = 0;
        czasGry   = 0;
        czasGry_new = 0;

        dataGry_3 = "";
        dataGry_2 = ""; 
        dataGry_1 = "";
        dataGry = "";
        dataGry_new = "";

        PlayerPrefs.SetString("DataGry", dataGry);
        PlayerPrefs.SetInt("Wynik", wynik);
        PlayerPrefs.SetInt("NieTrafione", pudlo);
        PlayerPrefs.SetInt("LiczbaProb", liczbaKlikniec);
        PlayerPrefs.SetFloat("CzasGry", czasGry);
       
        PlayerPrefs.SetString("DataGry_1", dataGry_1);
        PlayerPrefs.SetInt("Wynik_1", wynik_1);
        PlayerPrefs.SetInt("NieTrafione_1", pudlo_1);
        PlayerPrefs.SetInt("LiczbaProb_1", liczbaKlikniec_1);
        PlayerPrefs.SetFloat("CzasGry_1", czasGry_1);


        PlayerPrefs.SetString("DataGry_2", dataGry_2);
        PlayerPrefs.SetInt("Wynik_2", wynik_2);
        PlayerPrefs.SetInt("NieTrafione_2", pudlo_2);
        PlayerPrefs.SetInt("LiczbaProb_2", liczbaKlikniec_2);
        PlayerPrefs.SetFloat("CzasGry_2", czasGry_2);


        PlayerPrefs.SetString("DataGry_3", dataGry_3);
        PlayerPrefs.SetInt("Wynik_3", wynik_3);
        PlayerPrefs.SetInt("NieTrafione_3", pudlo_3);
        PlayerPrefs.SetInt("LiczbaProb_3", liczbaKlikniec_3);
        PlayerPrefs.SetFloat("CzasGry_3", czasGry_3);

        // Unlike zaktualizujWyniki, this also overwrites the _new keys, so an old pending record
        // cannot refill the cleared history.
        PlayerPrefs.SetString("DataGry_new", dataGry_new);
        PlayerPrefs.SetInt("Wynik_new", wynik_new);
        PlayerPrefs.SetInt("NieTrafione_new", pudlo_new);
        PlayerPrefs.SetInt("LiczbaProb_new", liczbaKlikniec_new);
        PlayerPrefs.SetFloat("CzasGry_new", czasGry_new);

        PlayerPrefs.Save();
    }
}
