/*
 * Registers itself as the static CloseBtn.closebtn, which DemoCaller.ResetBrowseBtn disables, and
 * on click hides the music panel via UIAnimation.instance and shows its play/pause button.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseBtn : MonoBehaviour
{
    public static CloseBtn closebtn;
    public Button m_YourFirstButton;

    void Start()
    {
        closebtn = this;
        Button btn = m_YourFirstButton.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
        btn.interactable = false;
        btn.interactable = false;
    }

    void TaskOnClick()
    {
        UIAnimation.instance.MusicPanelActive(false);
        UIAnimation.instance.musicactivereuse = true;
        UIAnimation.instance.PlayPauseButton.SetActive(true);
    }
}
