using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The job panel's accept button; PlayManager turns it off when a job is completed.
/// </summary>
public class NewAcceptButtonScript : MonoBehaviour
{
    public static NewAcceptButtonScript instance;

    public Button ThisButton;

    void Awake()
    {
        instance = this;
    }
}
