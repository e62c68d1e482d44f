/*
 * Shows the 3D city label for the city stored in LevelClassUsable when the scene starts.
 * City3dText is used as four pairs, with entries 0–3 matched to entries 4–7. Switching to one
 * member of a pair turns it on and its partner off. Start reads LevelClassUsable.instance, so that
 * component's Awake must have run first.
 */
using UnityEngine;

[System.Serializable]
public class CityClass
{  
	public GameObject[] City;
}

public class CityManagerClass : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake, so it holds whichever CityManagerClass woke last.
    /// </summary>
    public static CityManagerClass instance;

	[Separator("City Setup")]
	public GameObject[] City3dText;

    void Awake()
    {
        instance = this;
    }
	void Start()
	{
		GameStart ();
	}

	public void GameStart()
	{
        ActiveCity();
	}

	public void ActiveCity()
	{
		SwitchCity (LevelClassUsable.instance.CityNum);

	}

	public void TargetCity(int cityIndex)
	{
		SwitchCity (cityIndex);
	}

	public void ActiveCity(int cityIndex)
	{
		// Only turns the given label on; unlike SwitchCity, it leaves the paired label untouched.
		City3dText [cityIndex].SetActive (true);
	}

	public void SwitchCity(int cityIndex)
	{
		// Example: cityIndex 5 activates City3dText[5] and deactivates City3dText[1]. Any index
		// outside 0–7 changes nothing. The array needs at least eight entries.
		switch (cityIndex) 
		{
		case 0:
			City3dText [0].SetActive (true);
			City3dText [4].SetActive (false);
			break;
		case 1:
			City3dText [1].SetActive (true);
			City3dText [5].SetActive (false);
            break;
		case 2:
			City3dText [2].SetActive (true);
			City3dText [6].SetActive (false);
            break;
		case 3:
			City3dText [3].SetActive (true);
			City3dText [7].SetActive (false);
            break;
		case 4:
			City3dText [0].SetActive (false);
			City3dText [4].SetActive (true);
            break;
		case 5:
			City3dText [1].SetActive (false);
			City3dText [5].SetActive (true);
            break;
		case 6:
			City3dText [2].SetActive (false);
			City3dText [6].SetActive (true);
            break;
		case 7:
			City3dText [3].SetActive (false);
			City3dText [7].SetActive (true);
            break;

		}
	}

	void ActiveObject(GameObject[] objects)
	{
		// Sets every object in the array inactive.
		foreach (GameObject item in objects) 
		{
			item.SetActive (false);
		}
	}

	public void ActiveObject(GameObject obj,bool active)
	{
		obj.SetActive (active);
	}

}
