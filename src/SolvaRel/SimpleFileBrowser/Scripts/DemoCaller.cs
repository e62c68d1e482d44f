/*
 * Opens a file browser prefab in load or save mode and passes the chosen path to MusicPlaySR. Each
 * selection stores the path in PlayerPrefs before calling ChooseMusictoPlay, which reads it there,
 * and then sets isfilecloseed so MusicPlaySR schedules playback. The music browse button is
 * disabled while browsing and re-enabled by ResetBrowseBtn.
 */
using System;
using System.IO;
using SolvaRel.SimpleFileBrowser.Scripts;
using UnityEngine;
using UnityEngine.UI;

namespace SolvaRel.SimpleFileBrowser.Scripts
{
	public class DemoCaller : MonoBehaviour 
	{
		#region Fields
		public GameObject uiCanvas; // Where all UI should be drawn
        public Text FileLoading;
		public GameObject FileBrowserPrefab;
		public MusicPlaySR loadedsongObj;
		#pragma warning disable
		public string[] FileExtensions;
		#pragma warning restore
		private GameObject _textToSaveInputField;
		private GameObject _loadedText;
		private string _textToSave;
		public bool PortraitMode = false; 
		#endregion 

		#region Methods
		// Use this for initialization
		void Start () 
		{
			if(uiCanvas == null)
			{
				Debug.LogError("Make sure there is a canvas GameObject present in the Hierarcy (Create UI/Canvas)");
			}
		}

		public void UpdateTextToSave(string text)
		{
			_textToSave = text;
		}

		public void OpenFileButton(bool active)
		{
            UIAnimation.instance.MusicFileBrowsButton.interactable = false;
            OpenFileBrowser(false);
        }

		public void OpenFileBrowser(bool saving)
		{
			// true opens the save panel, false the load panel.
			OpenFileBrowser(saving ? FileBrowserMode.Save : FileBrowserMode.Load);
		}

		private void OpenFileBrowser(FileBrowserMode fileBrowserMode)
		{
			// Each call creates a new browser under this object and subscribes the matching
			// handler to its OnFileSelect event.
			GameObject fileBrowserObject = Instantiate(FileBrowserPrefab, this.transform);

			fileBrowserObject.name = "FileBrowser";
			FileBrowser fileBrowserScript = fileBrowserObject.GetComponent<FileBrowser> ();

			fileBrowserScript.SetupFileBrowser (PortraitMode ? ViewMode.Portrait : ViewMode.Landscape,string.Empty);

			if (fileBrowserMode == FileBrowserMode.Save) 
			{
				fileBrowserScript.SaveFilePanel ("DemoText", FileExtensions);
				fileBrowserScript.OnFileSelect += SaveFileUsingPath;
			} 
			else 
			{
				fileBrowserScript.OpenFilePanel (FileExtensions);
				fileBrowserScript.OnFileSelect += LoadFileUsingPath;
			}
		}

		private void SaveFileUsingPath(string path)
		{
			if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(_textToSave))
			{
				// BinaryWriter stores _textToSave as a length-prefixed string; nothing is written
				// unless both path and text are non-empty.
				FileStream fileStream = File.Create(path);
				BinaryWriter writer = new BinaryWriter(fileStream);

				PlayerPrefs.SetString("path",path);

				writer.Write(_textToSave);
				writer.Flush();
				loadedsongObj.ChooseMusictoPlay();
				loadedsongObj.isfilecloseed = true;

				fileStream.Close();

				Debug.Log("File Save");
			}
			else
			{
				Debug.Log("Invalid path or empty file given");
			}
		}

		private void LoadFileUsingPath(string path)
		{
            try
            {
			    // Any exception is caught below; if it comes after the path was stored, such as
			    // ReadString reaching the end of the file, the new path is still played, while a
			    // failed open or a null path plays the previously stored path.
			    if(path.Length!=0)
			    {
				    using FileStream fileStream = File.OpenRead(path);
				    BinaryReader reader = new BinaryReader(fileStream);

					PlayerPrefs.SetString("path",path);

				    string loadedData = reader.ReadString();
					  loadedsongObj.ChooseMusictoPlay();
				    loadedsongObj.isfilecloseed = true;
				    fileStream.Close();

				    if (_loadedText)
				    {
					    _loadedText.GetComponent<Text>().text = "Loaded data: \n" + loadedData;
				    }
			    }
			    else
			    {
				    Debug.Log("Invalid path given");
			    }
            }catch(Exception e)
            {
                Debug.Log("Invalid path given");
                loadedsongObj.ChooseMusictoPlay();
                loadedsongObj.isfilecloseed = true;
            }
        }

        public void openwait()
        {
            UIAnimation.instance.MusicFileBrowsButton.interactable = false;
            FileLoading.text = "Loading...";
            // The browser opens 0.2 seconds later, after the Loading label and disabled button are
            // already set.
            Invoke("openwait1", 0.2f);
        }
        public void openwait1()
        {
            OpenFileBrowser(false);
        }
        public void ResetBrowseBtn()
        {
            // The close button is disabled only if one has registered itself in CloseBtn.closebtn.
            if (CloseBtn.closebtn)
            {
                CloseBtn.closebtn.m_YourFirstButton.interactable = false;
            }
            UIAnimation.instance.MusicFileBrowsButton.interactable = true;
            FileLoading.text = "Play Gallery Music";
        }
		#endregion
	}
}
