/*
 * Loads a single audio file, whose path is stored in PlayerPrefs under "path", into soundPlayer,
 * shows its file name in pathtxt1 and plays or pauses it. DemoCaller stores the path, calls
 * ChooseMusictoPlay and sets isfilecloseed; Update then schedules PlayMenu one second later.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
using UnityEngine.UI;

public class MusicPlaySR : MonoBehaviour {

	private DirectoryInfo MusicFolder;
	private WWW myClip;
    private String myPath; 
    public AudioSource soundPlayer;
    
	private string _curPath; 
	List<string> _curDirectoryFolderPaths = new List<string>(); 
	public Text pathtxt1;

	bool ispauseactive;

	void Start () {
		Debug.Log ("ExternalPath:"+PlayerPrefs.GetString ("path"));
		setpass ();
	}

	public LoadedSongs loadedsongObj;
	public bool isfilecloseed;

	private void Update()
	{
		if (isfilecloseed) {
			isfilecloseed = false;
			// PlayMenu starts playback only if the clip has finished loading by then; otherwise
			// nothing plays, and the flag is already cleared.
			Invoke ("PlayMenu", 1.0f);
		}
	}

	public void GetCurDirFolders()
	{

	}

	public string GetAndroidExternalStoragePath()
	{

		string path = string.Empty;
		try
		{
			AndroidJavaClass environment = new AndroidJavaClass("android.os.Environment");
			// Calls Android's Environment.getExternalStorageDirectory().getAbsolutePath(); any
			// exception is logged and the empty string is returned.
			path = environment.CallStatic<AndroidJavaObject>("getExternalStorageDirectory").Call<string>("getAbsolutePath");
			return path;
		}
		catch (Exception e)
		{
			Debug.Log(e.Message);
		}
		return path;
	}

	public void ChooseMusictoPlay()
	{
        Debug.Log("path string::" + PlayerPrefs.GetString("path"));
        if (PlayerPrefs.GetString("path") !=string.Empty)
        {
            MusicFolder = new DirectoryInfo(PlayerPrefs.GetString("path"));
        }
		if (PlayerPrefs.GetString("path") != string.Empty && MusicFolder!=null) {
			// The stored absolute path is turned into a file URL and read as a non-3D,
			// non-streaming clip; setpass then refreshes MusicName, which the label reads right
			// after.
			myClip = new WWW ("file:///" + PlayerPrefs.GetString("path"));
			soundPlayer.clip = myClip.GetAudioClip (false, false);
			setpass ();
			pathtxt1.text = string.Empty + PlayerPrefs.GetString ("MusicName");
        }
	}


    public void ChooseMusictoPlay2()
    {
        if (myPath!=null)
        {
            MusicFolder = new DirectoryInfo(PlayerPrefs.GetString("path", myPath));
        }
        if (MusicFolder != null)
        {
            myClip = new WWW("file:///" + MusicFolder.GetFiles()[0].FullName);
            soundPlayer.clip = myClip.GetAudioClip(false, false);
        }
    }

    public void PauseMenu()
    {
        soundPlayer.Pause();
		ispauseactive = true;
    }

    public void PlayMenu()
    {
        if ((soundPlayer != null) && (soundPlayer.clip != null))
        {
            if (!soundPlayer.isPlaying)
            {
                if (soundPlayer.clip.loadState.Equals(AudioDataLoadState.Loaded))
                {
                    soundPlayer.Play();
                }
            }
        }
		ispauseactive = false;
    }

	public void setpass()
	{
		// The text after the last '/' becomes the name, e.g. "/sdcard/Music/a.mp3" gives "a.mp3";
		// an empty path gives an empty name.
		string[] names = PlayerPrefs.GetString("path").Split('/');
		string[] name2 = PlayerPrefs.GetString("path").Split(',');
		for (int i = 0; i < names.Length; i++) 
		{
			pathtxt1.text=names[names.Length-1] + string.Empty;
		}
		Debug.Log("name:"+names.Length);
		PlayerPrefs.SetString ("MusicName", names[names.Length-1]);
	}
}
