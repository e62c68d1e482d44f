/*
 * Shows a truck's speed, pickup and handling ratings as rows of bar objects. CurTruck reads
 * PlayManager.CurrentTruck and sets each level from a fixed table for trucks 0 to 3. TruckFeatures
 * then hides every bar and enables the first level-many in each array. Update only refreshes the
 * cached index without redrawing, so CurTruck must be called again after a change.
 */
using UnityEngine;

public class TruckConfig : MonoBehaviour
{

    public GameObject[] speed;
    public GameObject[] pickup;
    public GameObject[] handling;

    public int SpeedL;
    public int PickupL;
    public int HandlingL;
    int truck;

    // Start is called before the first frame update
    void Start()
    {
        truck = PlayManager.instance.CurrentTruck;
        CurTruck();

    }

    // Update is called once per frame
    void Update()
    {
        truck = PlayManager.instance.CurrentTruck;
    }

    public void CurTruck()
    {
        truck = PlayManager.instance.CurrentTruck;
        // Indexes outside 0 to 3 keep the previous levels, which on the first call are the
        // Inspector values.
        if (truck == 0)
        {
            SpeedL = 2;
            PickupL = 5;
            HandlingL = 3;
        }
        else if (truck == 1)
        {
            SpeedL = 3;
            PickupL = 4;
            HandlingL = 3;
        }
        else if (truck == 2)
        {
            SpeedL = 4;
            PickupL = 3;
            HandlingL = 4;
        }
        else if (truck == 3)
        {
            SpeedL = 5;
            PickupL = 4;
            HandlingL = 5;
        }
        TruckFeatures();
    }

    void TruckFeatures()
    {

        foreach (GameObject models in speed)
        {
            models.SetActive(false);
        }

        foreach (GameObject models in pickup)
        {
            models.SetActive(false);
        }

        foreach (GameObject models in handling)
        {
            models.SetActive(false);
        }

        // Example: truck 2 lights 4 speed, 3 pickup and 4 handling bars. Each array needs at least
        // as many entries as its level, at most five in this table.
        for (int i = 0; i < SpeedL; i++)
        {
            speed[i].SetActive(true);
        }

        for (int i = 0; i < PickupL; i++)
        {
            pickup[i].SetActive(true);
        }

        for (int i = 0; i < HandlingL; i++)
        {
            handling[i].SetActive(true);
        }
    }
}
