/*
 * Plays a fixed list of clips through one shared AudioSource, with a text label, play icon and
 * selection frame for each song index. PlaySongs1 maps a button key to a song, swaps the clip and
 * its play or pause state, then IsPlaySong resets every icon before SetPlayImage highlights the
 * chosen one. LateUpdate repeats that reset on every frame in which nothing plays, so a highlight
 * lasts only while audio runs.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class LoadedSongs: MonoBehaviour
{
	public AudioClip[] songs1;
	public Text[] songTxt;
	public Text[] BtnTxt;
	[Header("New UI")]
	public Image[] PlayButton;
	public Image[] PlaySelectImage;
	public Sprite PlaySelectSprite, PlayDeselectSprite, PlayImage, PauseImage;
	bool ispauseactive;
	public AudioSource playersong;

	void Start()
	{
		// songTxt is read at every songs1 index, so it needs at least as many slots; a null label
		// slot is skipped.
		for (int i = 0; i < songs1.Length; i++) 
		{
			if(songTxt[i])
				songTxt [i].text = string.Empty+songs1[i].name;
		}

		// A clip already assigned to the source is kept; otherwise the first song is loaded and
		// left paused.
		if (playersong.clip == null) {
			playersong.clip = songs1 [0];
		}
		playersong.Pause ();
	}

	void LateUpdate()
	{
		if (!playersong.isPlaying) 
		{
			IsPlaySong (true);
		}
	}

    /// <summary>
    /// On Android, returns the first candidate SD card folder that exists, checked in array order;
    /// on other platforms, or when none exists, returns an empty string.
    /// </summary>
    public static string GetAndroidInternalFilesDir()
    {

        string[] potentialDirectories = new string[] {
         "/mnt/sdcard",
         "/sdcard",
         "/storage/sdcard0",
         "/storage/sdcard1"
              };

        if (Application.platform == RuntimePlatform.Android)
        {
            for (int i = 0; i < potentialDirectories.Length; ++i)
            {
                if (Directory.Exists(potentialDirectories[i]))
                {	  
                    return potentialDirectories[i]; 
                }
            }
        }
        return string.Empty;  
    }

    public void SetTextValues()
    {
        foreach (Text btn in BtnTxt)
        {
            btn.text = "Play";
        }
    }

	public void PlaySongs1(string songname)
	{
		// Every label is reset to Play first, so after the branch below at most the chosen song
		// reads Pause; an unknown key only resets the labels.
		foreach (Text btn in BtnTxt) {
			btn.text = "Play";
		}
		if (songname == "play1") 
		{
			if (!playersong.isPlaying) {
				// Clips are compared by name: if nothing plays, the chosen clip is loaded when
				// different and started; if a different clip plays, it is replaced and started; if
				// the same clip plays, it is paused. Example: song 2 playing and play1 pressed
				// swaps to songs1[0] and labels button 0 Pause.
				if (playersong.clip.name != songs1 [0].name) 
				{
					playersong.clip = songs1 [0];
				}
				BtnTxt [0].text = "Pause";
				playersong.Play ();
				// IsPlaySong(true) clears every icon before SetPlayImage marks only index 0, so no
				// highlight remains on another button.
				IsPlaySong (true);
				SetPlayImage (true,0);

			} else {
				if (playersong.clip.name != songs1 [0].name) 
				{
					playersong.clip = songs1 [0];
					BtnTxt [0].text = "Pause";
					playersong.Play ();
					IsPlaySong (true);
					SetPlayImage (true,0);
				}
				else
				{
					BtnTxt [0].text = "Play";
					playersong.Pause ();
					IsPlaySong (true);
				}
			}
		}

	else if (songname == "play2") 
		{
			if (!playersong.isPlaying) {
				if (playersong.clip.name != songs1 [1].name) 
				{
					playersong.clip = songs1 [1];
				}
				BtnTxt [1].text = "Pause";
				playersong.Play ();
				IsPlaySong (true);
				SetPlayImage (true, 1);

			} else {
				if (playersong.clip.name != songs1 [1].name) 
				{
					playersong.clip = songs1 [1];
					BtnTxt [1].text = "Pause";
					playersong.Play ();
					IsPlaySong (true);
					SetPlayImage (true, 1);
				}
				else
				{
					BtnTxt [1].text = "Play";
					playersong.Pause ();
					IsPlaySong (true);
				}
			}
		}
			
		else if (songname == "play3") 
		{
			if (!playersong.isPlaying) {
				if (playersong.clip.name != songs1 [2].name) 
				{
					playersong.clip = songs1 [2];
				}
				BtnTxt [2].text = "Pause";
				playersong.Play ();
				IsPlaySong (true);
				SetPlayImage (true,2);

			} else {

				if (playersong.clip.name != songs1 [2].name) 
				{
					playersong.clip = songs1 [2];
					BtnTxt [2].text = "Pause";
					playersong.Play ();
					IsPlaySong (true);
					SetPlayImage (true,2);
				}
				else
				{
					BtnTxt [2].text = "Play";
					playersong.Pause ();
					IsPlaySong (true);
				}
			}
		}

		else if (songname == "play4") 
		{
			if (!playersong.isPlaying) {
				if (playersong.clip.name != songs1 [3].name) 
				{
					playersong.clip = songs1 [3];
				}
				BtnTxt [3].text = "Pause";
				playersong.Play ();
				IsPlaySong (true);
				SetPlayImage (true,3);

			} else {

				if (playersong.clip.name != songs1 [3].name) 
				{
					playersong.clip = songs1 [3];
					BtnTxt [3].text = "Pause";
					playersong.Play ();
					IsPlaySong (true);
					SetPlayImage (true,3);
				}
				else
				{
					BtnTxt [3].text = "Play";
					playersong.Pause ();
					IsPlaySong (true);
				}
			}
		}
	}
		
	public void IsPlaySong(bool active)
	{
		foreach (Image btn in PlayButton) 
		{
			if (active) {
				btn.sprite = PlayImage;
			} else {
				btn.sprite = PauseImage;
			}
		}

		foreach (Image btn in PlaySelectImage) 
		{
			if (active) {
				btn.sprite = PlayDeselectSprite;
			} else {
				btn.sprite =  PlaySelectSprite;
			}
		}
	}

	/// <summary>
	/// Marks only button songIndex as playing and shows the shared play/pause control.
	/// </summary>
	public void SetPlayImage(bool active,int songIndex)
	{
		PlayButton [songIndex].sprite = PauseImage;
		PlaySelectImage [songIndex].sprite = PlaySelectSprite;
		UIAnimation.instance.musicactivereuse = true;
		UIAnimation.instance.PlayPauseButton.SetActive(true);
	}
	/// <summary>
	/// Sets any icon on button songIndex and always shows its frame deselected.
	/// </summary>
	public void SetPlayImage(Sprite SetImage,int songIndex)
	{
		PlayButton [songIndex].sprite = SetImage;
		PlaySelectImage [songIndex].sprite = PlayDeselectSprite;
	}
}
