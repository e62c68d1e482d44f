/*
 * Configures which trailer variant is shown. TrailerActive hides every PlayerLoader, then enables
 * wheelsActive1 for index 0 or wheelsActive2 for other indexes. On an object tagged Player, it
 * points RCCTruckTrailer's centre of mass at Com1 or Com2, then shows the loader at
 * CurrentTrailer. Start applies the Inspector index and hides the trailer.
 */
using UnityEngine;

public class TrailerManager : MonoBehaviour
{

	[Separator("Trailer Settings")]
    public GameObject Trailer;
    public GameObject[] PlayerLoader;
    public GameObject[] wheelsActive1;
    public GameObject[] wheelsActive2;
    public GameObject Com1;
    public GameObject Com2;

	public int CurrentTrailer;
    // Start is called before the first frame update
	
    void Start()
    {
        // The variant is applied before hiding, so a later TrailerOn shows the trailer already
        // configured.
        TrailerActive();
        TrailerOff();
    }


    public void TrailerOn ()
    {
        Trailer.SetActive(true);
    }

    public void TrailerOff()
    {
        Trailer.SetActive(false);
    }

    public void GetTrailer(int trailerIndex)
    {
        // trailerIndex must be a valid PlayerLoader index, or TrailerActive throws after the wheel
        // sets have already changed.
        CurrentTrailer = trailerIndex;
        TrailerActive();
    }

    void TrailerActive()
    {
        foreach(GameObject model in PlayerLoader)
        {
            model.SetActive(false);
        }

        // Only two wheel sets exist, so indexes 2 and up share wheelsActive2 and Com2.
        if (CurrentTrailer == 0)
        {
            foreach (GameObject model in wheelsActive1)
            {
                model.SetActive(true);
            }

            foreach (GameObject model in wheelsActive2)
            {
                model.SetActive(false);
            }
        }

        else
        {
            foreach (GameObject model in wheelsActive1)
            {
                model.SetActive(false);
            }

            foreach (GameObject model in wheelsActive2)
            {
                model.SetActive(true);
            }
        }

        // On objects not tagged Player, COM is left unchanged; on Player, Trailer needs an
        // RCCTruckTrailer.
        if (transform.gameObject.tag == "Player")
        {
            if (CurrentTrailer == 0)
            {
                Trailer.GetComponent<RCCTruckTrailer>().COM = Com1.transform;
            }
            else
            {
                Trailer.GetComponent<RCCTruckTrailer>().COM = Com2.transform;
            }

        }

        

        PlayerLoader[CurrentTrailer].SetActive(true);
    }
}
