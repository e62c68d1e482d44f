/*
 * Wires a button that, when clicked, calls ResetBrowseBtn on the DemoCaller found in the scene,
 * which re-enables the music browse button and restores its label.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvaRel.SimpleFileBrowser.Scripts;

public class ResetBtn : MonoBehaviour
{
    public Button m_YourFirstButton;
    public DemoCaller democallerObj;
    #region Methods
    void Start()
    {
        Button btn = m_YourFirstButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
        // Replaces any DemoCaller assigned in the inspector with the first one found.
        democallerObj = FindObjectOfType<DemoCaller>();
    }

    void TaskOnClick()
    {
        Debug.Log("You have clicked the button!");
        democallerObj.ResetBrowseBtn();
    }

    #endregion

    #region Instance Methods

    #region Unity Callbacks

    // Update is called once per frame
    void Update()
    {

    }
    #endregion

    #endregion
}
