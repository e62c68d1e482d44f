/*
 * Drives the menu and in-game UI of the scenes named Home, garage and PlayOne by playing groups of
 * DOTween animations forward or backward and toggling panels held on PlayManager. Start reads the
 * "HomePanel" preference once to choose the opening page and then resets it to "garage".
 * LateUpdate watches the escape key and keeps the music buttons and the automatic music resume in
 * step with the audio source. Most page transition methods call DoReset, play the leaving group
 * backward and the arriving group forward, and record the page in screenNum. The custom-mode
 * methods form a two-step map pick, source city then destination city, whose result is kept in
 * LevelClassUsable and later turned into a running mission by StartCustomJob and AcceptMission.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG;
using DG.Tweening;

public class UIAnimation : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently woken instance; several methods here also
    /// reach their own fields through it.
    /// </summary>
    public static UIAnimation instance;
    public bool AdmoveRemove = true;
    [Header("UI Animation")]
    public DOTweenAnimation FadePanel;
    public DOTweenAnimation FadePanelReverce;
    public DOTweenAnimation[] Store;
    public DOTweenAnimation[] HomePage;
    public DOTweenAnimation InfoPanel;
    public DOTweenAnimation[] SettingsPage;
    public DOTweenAnimation FadeSettingPanel;
    public DOTweenAnimation[] CityMap;
    public DOTweenAnimation[] CityMapCareer;
    public DOTweenAnimation[] CityMapCareer1;
    public DOTweenAnimation[] JobPage;
    public DOTweenAnimation[] JobCompletePage;
    public DOTweenAnimation[] ExitMenu;
    public DOTweenAnimation[] CareerPage;
    public DOTweenAnimation[] BuyDemoPage;
    public DOTweenAnimation[] TaskPage;
    public DOTweenAnimation BuyVehicleText;
    /// <summary>
    /// Delay in seconds between starting each CityMapCareer tween in CityMapCareerAnimateCall.
    /// </summary>
    public float animateSpeed = 0.1f;



    [Header("UI Component")]
    public int screenNum;
    private bool ExitActive;
    private int bgImageNumber;
    public GameObject BgImg1, BgImg2, BgImg3;
    public GameObject CareerPanel;
    public GameObject DTaskPanel;

    [Header("Vehicle Update UI")]
    public Text SteerText;
    public Text SteerMoneyText;
    public Text EngineText;
    public Text EngineMoneyText;
    public Text SpeedText;
    public Text SpeedMoneyText;
    public Text BrakeText;
    public Text BrakeMoneyText;

    [Header("UI Support")]
    public bool BuyDemoPageActive;

    [Header("Loading")]
    public Image LoadingFill;
    public Text Progress_Text;

    [Header("Custom Mode ----------------- ")]
    public bool IsCustomModeActive;
    public DOTweenAnimation NoJobAnimate;
    public GameObject NoJobPrompt;
    public GameObject[] CustomObject;
    public GameObject[] ModeObjecct;
    public GameObject NextOnMapMode;
    public GameObject NextOnMapCustom;
    public GameObject CustomJobInfoPanel;
    public GameObject SmallSource;
    public GameObject SmallDestination;
    public Image SourceImage, DestinationImage, NextImage;
    public Button NextButton;
    public Sprite SelectImage;
    public Sprite UnselectImage;
    /// <summary>
    /// The two flags tell SelectJob whether a map tap picks the source or the destination city; the
    /// select methods set at most one of them, and SelectNextButton clears both once a route is
    /// ready.
    /// </summary>
    public bool SelectSource, SelectDestination;
    public Text SelectText;
    /// <summary>
    /// Shared by all MakeSmoothFill coroutines; each new fill replaces it, so any fill coroutine
    /// still running then advances the newest image.
    /// </summary>
    private Image FillImage;
    [Header("Custom Mode Play")]
    public Text[] CityName;
    public Text[] DesCityName;
    public Text SourceName;
    public Text DestinationName;
    public Text JobMoneyText;
    public Text JobDistance;
    public Text JobTime;
    public Text SourceText;
    public Text DestinationText;
    /// <summary>
    /// Custom-mode pick: source city index, mission index within that city and destination city
    /// number, mirrored in LevelClassUsable.
    /// </summary>
    public int City;
    public int Road;
    public int Destination;
    /// <summary>
    /// Index into the custom-mode cash table drawn in LoadSelectedCityJobs and also stored under
    /// "CustomCashNumber".
    /// </summary>
    public int randomNum;

    [Header("Once Animation")]
    public DOTweenAnimation BusUnlockPop;
    public DOTweenAnimation JobUnlockPop;

    [Header("Free Mode ----------------- ")]
    public DOTweenAnimation[] MissionCompletePage;
    public GameObject MissionCompletePanel;
    public Text DistanceValueText;
    public Text RideCoinsText;

    [Header("Full Map ----------------- ")]
    public GameObject FullMapPanel;
    public Camera FullMapCamera;
    /// <summary>
    /// Orthographic sizes for the full map camera; CamValue2x is about twice CamValue4x, so view 1
    /// shows roughly twice the width and height of view 2.
    /// </summary>
    public float CamValue2x = 2387.074f;
    public float CamValue4x = 1193.537f;
    /// <summary>
    /// World Y height at which FullMapActive places the full map camera over the player.
    /// </summary>
    public float FullMapHeight = 250;
    private Vector3 CamPos;
    public SelectTrailerTriggerScript PassangerSpawn;
    public SpriteRenderer MapImage;
    public Sprite SetteliteImage, TopDownImage;
    public Image MapViewButtonImage;
    public Sprite topdownSprite, SetteliteSprite;
    public Image ZoomImage;
    public Sprite ZoomOutSprite, ZoomInSprite;
    public bool IsSetteliteMapUse;

    [Header("Animate Prompt UI")]
    public GameObject UnityAdFailedPanel;
    public DOTweenAnimation UnityAdFailedAnimate;
    public GameObject NoCoinPanel;
    public DOTweenAnimation NoCoinAnimate;
    public DOTweenAnimation NoCoinPromptPanelAnimate;
    public GameObject EngineOffPanel;
    public DOTweenAnimation EngineOffAnimate;
    public GameObject TurnEngineOnObject;
    public DOTweenAnimation TurnEngineOnAnime;
    public GameObject StartEngineObject;
    public DOTweenAnimation StartEngineAnime;
    public DOTweenAnimation HealthAdPanelAnime;
    public DOTweenAnimation TimeAdPanelAnime;
    public DOTweenAnimation FuelAdPanelAnime;
    public GameObject MinimapTapPanel;
    public DOTweenAnimation[] MinimapTapPanelAnimate;
    public GameObject EngineTapPanel;
    public DOTweenAnimation[] EngineTapPanelAnimate;
    public GameObject MusicTapPanel;
    public DOTweenAnimation[] MusicTapPanelAnimate;
    public DOTweenAnimation NoCoinAdAnimate;


    [Header("Music System")]
    public GameObject MusicCanvas;
    public AudioSource MusicAudioSource;
    public Image MusicPlayButtonImage;
    public Sprite MusicPlayImage, MusicPauseImage;
    public GameObject PlayPauseButton;
    public Image DirectPlayButtonImage;
    public Sprite PlayMusicImage, ChangeMusicImage;
    public Button MusicFileBrowsButton;
    /// <summary>
    /// While true, GameUpdate restarts the music about one second after the source stops; cleared
    /// when the user pauses or when the music panel is toggled with nothing playing.
    /// </summary>
    public bool musicactivereuse;
    /// <summary>
    /// Guards against starting a second PlayAfterPause coroutine while one is already waiting.
    /// </summary>
    private bool musicresumewaiting;
    private String taskKey;

    [Header("Gift Animation And Value -----")]
    public GameObject GiftPanel;
    public bool UseGiftImage;
    public Image[] GiftImage;
    public DOTweenAnimation[] GiftUIGetAnimation;
    /// <summary>
    /// Coin reward per gift index; AnimateGetGift draws indexes 0 to 8, so this array and GiftImage
    /// need at least nine entries.
    /// </summary>
    public int[] GiftCoin;
    public int GiftNumber;
    /// <summary>
    /// Fill step timing for MakeSmoothFill: with FillAdd 0.05 each FillTime of 1 second, an image
    /// fills from 0 to 1 in 20 steps, about 20 seconds.
    /// </summary>
    public float FillTime = 1f;
    public float FillAdd = 0.05f;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        GameStart();
    }

    void LateUpdate()
    {
        GameUpdate();
    }

    void GameStart()
    {
        // The fade panel plays forward in every scene before the scene-specific opening page is
        // chosen.
        FadePanel.DOPlayForward();

        if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            HomeToPage();
            if (PlayPauseButton)
            {
                PlayPauseButton.SetActive(false);
            }
            if (DirectPlayButtonImage)
            {
                DirectPlayButtonImage.sprite = PlayMusicImage;
            }

        }
        // In garage both "custom" and "free" open the career panel and load the daily tasks; any
        // other stored value opens the home page.
        if (SceneManager.GetActiveScene().name == "garage")
        {
            if (PlayerPrefs.GetString("HomePanel") == "custom")
            {
                instance.CareerPanelM();
                DailyTaskManager.instance.LoadTaskData();//Daily Task Load

            }
            else if (PlayerPrefs.GetString("HomePanel") == "free")
            {
                instance.CareerPanelM();
                DailyTaskManager.instance.LoadTaskData();//Daily Task Load
            }
            else
            {
                HomeToPage();
            }

        }

        if (SceneManager.GetActiveScene().name == "Home")
        {
            
            // Only "custommap" jumps straight to the city map in Home; anything else opens the
            // home page.
            if (PlayerPrefs.GetString("HomePanel") == "custommap")
            {
                CustomMap();
            }
            
            else
            {
                HomeToPage();
            }
            // Runs in Home whichever page was opened, so the custom-mode or normal-mode objects
            // match IsCustomModeActive.
            HideCustomModeObjects();
        }


        // The preference steers only the next scene start; after being read it always falls back
        // to "garage".
        PlayerPrefs.SetString("HomePanel", "garage");

    }

    //when press escape call
    void GameUpdate()
    {
        
    
        // Escape is ignored while the exit panel is already open; GetKey is true on every frame
        // the key is held, so this block repeats while it stays down.
        if ((!PlayManager.instance.ExitPanel.activeInHierarchy) && Input.GetKey ("escape")) 
        {
            PlayerPrefs.SetInt("Start_popup",0);
            EscapePrivateCall ();
            // Pauses time only in PlayOne and only when FadeSettingPanel has hasOnComplete set;
            // the flag is read in the same frame, not after the tween ends.
            if (FadeSettingPanel.hasOnComplete) {
                if (SceneManager.GetActiveScene ().name == "PlayOne") {
                    Time.timeScale = 0;
                    Debug.Log ("unknown read");
                }
            }
            
        }
        if (SceneManager.GetActiveScene().name == "PlayOne")



        {
            // While the music panel is open its own buttons drive the sprites, so this sync is
            // skipped.
            if (MusicCanvas.activeInHierarchy)
            {
                //do nothing
            }
            else
            {
                // Each frame the direct button and play/pause sprites follow whether the source is
                // actually playing.
                if (MusicAudioSource.isPlaying)
                {
                    DirectPlayButtonImage.sprite = ChangeMusicImage;
                    MusicPlayButtonImage.sprite = MusicPauseImage;
                }
                else
                {
                    MusicPlayButtonImage.sprite = MusicPlayImage;
                    // While reuse is set and the source is not playing, one coroutine at a time
                    // waits and calls Play after one second.
                    if (musicactivereuse && !musicresumewaiting)
                    {
                        musicresumewaiting = true;
                        StartCoroutine(PlayAfterPause());
                    }
                }
            }

        }
    }

    //Call Private Escape Call According to scene
    void EscapePrivateCall(){
		// In PlayOne the settings page opens only from the play panel and only when neither the
		// settings nor the complete panel is already showing.
		if (SceneManager.GetActiveScene ().name == "PlayOne") {
			if (PlayManager.instance.PlayPanel.activeInHierarchy) {
				if (PlayManager.instance.SettingPanel.activeInHierarchy) {
					//do nothing
					return;
				} else {
					if (PlayManager.instance.CompletePanel.activeInHierarchy) {

						//do nothing
						return;

					}
				}
                DoReset();
                GarageToSettings();
			}

		}else if(SceneManager.GetActiveScene ().name == "garage")
        {
            // In garage escape opens the exit menu from the home garage, activating any hidden
            // exit tween objects first.
            if (PlayManager.instance.HomeGarage.activeInHierarchy && !PlayManager.instance.ExitPanel.activeInHierarchy)
                {
				DoReset ();
				PlayManager.instance.ExitPanel.SetActive (true); 
				foreach (DOTweenAnimation tween in ExitMenu) {
					if (!tween.gameObject.activeInHierarchy) {
						tween.gameObject.SetActive (true);
					}
					tween.DOPlayForward ();
				}
			}
		}
        

    }

    /// <summary>
    /// musicresumewaiting is cleared before the check so GameUpdate may schedule another try;
    /// musicactivereuse is rechecked after the wait, so a pause pressed during that second keeps
    /// the music stopped.
    /// </summary>
    IEnumerator PlayAfterPause()
    {
        yield return new WaitForSeconds(1f);
        musicresumewaiting = false;
        if (musicactivereuse)
        {
            MusicAudioSource.Play();
        }
        StopCoroutine(PlayAfterPause());
    }
    //Exit panel
    public void ExitOnButton()
    {

        // The int overload of Random.Range excludes its upper bound, so this yields 1, 2 or 3, and
        // exactly one background object stays active.
        bgImageNumber = UnityEngine.Random.Range(1, 4);
        print("rang" + bgImageNumber);
        if (bgImageNumber == 1)
        {

            BgImg1.SetActive(true);
            BgImg2.SetActive(false);
            BgImg3.SetActive(false);
        }
        if (bgImageNumber == 2)
        {

            BgImg2.SetActive(true);
            BgImg1.SetActive(false);
            BgImg3.SetActive(false);
        }
        if (bgImageNumber == 3)
        {
            BgImg3.SetActive(true);
            BgImg1.SetActive(false);
            BgImg2.SetActive(false);
        }

        // In either scene the exit panel is activated only if it is not already showing, after
        // DoReset.
        if (SceneManager.GetActiveScene ().name == "Home") {
			DoReset ();
			if (!PlayManager.instance.ExitPanel.activeInHierarchy) {

				PlayManager.instance.ExitPanel.SetActive (true);

			}
		} else {
			DoReset ();

			if (!PlayManager.instance.ExitPanel.activeInHierarchy) {
				PlayManager.instance.ExitPanel.SetActive (true);
			}
		}





		
		// The fade backdrop and every exit menu tween are activated before they play, since a
		// tween on an inactive object would not show.
		FadeSettingPanel.gameObject.SetActive (true);
		FadeSettingPanel.DOPlayForward ();
		foreach (DOTweenAnimation tween in ExitMenu) {
			if(!tween.gameObject.activeInHierarchy) {
				tween.gameObject.SetActive(true);
			}
			tween.DOPlayForward ();
		}

		// Same time-freeze check as in GameUpdate: only in PlayOne and only when hasOnComplete is
		// set.
		if (FadeSettingPanel.hasOnComplete) {
			if (SceneManager.GetActiveScene ().name == "PlayOne") {
				Time.timeScale = 0;
				Debug.Log ("unknown read");
			}
		}

	}


	/// <summary>
	/// Restarts every page group's tweens from their start before a transition; in garage it also
	/// plays the career page backward and hides the career and task panels.
	/// </summary>
	public void DoReset(){
        
        PlayManager.instance.PanelSettings (25);
		foreach (DOTweenAnimation tween in HomePage) {
			tween.DORestart (false);
		}
		foreach (DOTweenAnimation tween in Store) {
			tween.DORestart (false);
		}
		foreach (DOTweenAnimation tween in SettingsPage) {
			tween.DORestart (false);
		}
		foreach (DOTweenAnimation tween in CityMap) {
			tween.DORestart (false);
		}
		foreach (DOTweenAnimation tween in JobPage) {
			tween.DORestart (false);
		}
		foreach (DOTweenAnimation tween in JobCompletePage) {
			tween.DORestart (false);
		}
		if (SceneManager.GetActiveScene ().name == "garage") {
			
			foreach (DOTweenAnimation tween in CareerPage) {
				tween.DOPlayBackwards ();
			}
			CareerPanel.SetActive (false);
			
			
			foreach (DOTweenAnimation tween in TaskPage) {
				tween.DORestart (false);
			}
			DTaskPanel.SetActive(false);
		}

	}

    //toogle animation of home to store
    public void GarageToStore()
    {
        // Home page tweens play backward and store tweens forward; store tween objects and the
        // store panel are activated first if hidden.
        DoReset();
        PlayManager.instance.PanelSettings(25);
        foreach (DOTweenAnimation tween in HomePage)
        {
            if (SceneManager.GetActiveScene().name == "garage")
            {
                tween.DOPlayBackwards();
            }

            if (SceneManager.GetActiveScene().name == "Home")
            {
                tween.DOPlayBackwards();
            }
        }

        FadeSettingPanel.gameObject.SetActive(true);
        FadeSettingPanel.DOPlayForward();
        if (!PlayManager.instance.StorePanel.activeInHierarchy)
        {
            PlayManager.instance.StorePanel.SetActive(true);
        }

        foreach (DOTweenAnimation store in Store)
        {
            if (!store.gameObject.activeInHierarchy)
            {
                store.gameObject.SetActive(true);
            }
            if (SceneManager.GetActiveScene().name == "garage")
            {
                store.DOPlayForward();
            }

            if (SceneManager.GetActiveScene().name == "Home")
            {
                store.DOPlayForward();
            }
        }

        screenNum = 1;
    }

    //toogle animation of home to store
    public void StoreToGarage()
    {
        // Closes the store: store tweens play, the fade backdrop plays backward, then the scene
        // chooses which PanelSettings value and panels return.
        DoReset();
        PlayManager.instance.PanelSettings(25);
        foreach (DOTweenAnimation tween in Store)
        {
            if (SceneManager.GetActiveScene().name == "garage")
            {
                tween.DOPlayForward();
            }

            if (SceneManager.GetActiveScene().name == "Home")
            {
                tween.DOPlayForward();
            }



            if (SceneManager.GetActiveScene().name == "PlayOne")
            {
                tween.DOPlayForward();
            }
        }

        FadeSettingPanel.DOPlayBackwards();
        if (FadeSettingPanel.hasOnComplete)
        {
            FadeSettingPanel.gameObject.SetActive(false);
        }

        if (SceneManager.GetActiveScene().name == "garage")
        {
            PlayManager.instance.PanelSettings(0);
        }
        else if (SceneManager.GetActiveScene().name == "Home")
        {
            // In Home returning from the store also brings back the truck panel.
            PlayManager.instance.PanelSettings(16);
            PlayManager.instance.TruckPanel.SetActive(true);
        }
        else if (SceneManager.GetActiveScene().name == "PlayOne")
        {
            PlayManager.instance.PanelSettings(1);
        }


        // Home page tweens are reactivated if hidden before playing forward.
        foreach (DOTweenAnimation tween in HomePage)
        {
            if (!tween.gameObject.activeInHierarchy)
            {
                tween.gameObject.SetActive(true);
            }
            tween.DOPlayForward();
        }
        screenNum = 0;
    }


    /// <summary>
    /// Each home tween is restarted and played forward; only in garage are the tween objects
    /// activated first, so in Home and PlayOne they must already be active to show.
    /// </summary>
    public void HomeToPage()
    {
        screenNum = 0;
        foreach (DOTweenAnimation tween in HomePage)
        {
            tween.DORestart(false);
            if (SceneManager.GetActiveScene().name == "garage")
            {
                tween.gameObject.SetActive(true);
                tween.DOPlayForward();
            }

            if (SceneManager.GetActiveScene().name == "Home")
            {
                tween.DOPlayForward();
            }

            if (SceneManager.GetActiveScene().name == "PlayOne")
            {
                tween.DOPlayForward();
            }
        }
    }

	/// <summary>
	/// Plays the home group backward and fades the fade panel out, hiding it at once when
	/// hasOnComplete is set.
	/// </summary>
	public void PageToHome(){
		
		DoReset ();
		foreach (DOTweenAnimation tween in HomePage) {
			if (!tween.gameObject.activeInHierarchy) {
				tween.gameObject.SetActive (true);
			}
			tween.DOPlayBackwards ();
		}

		FadePanel.gameObject.SetActive (true);
		FadePanel.DOPlayBackwards ();
		if (FadePanel.hasOnComplete) {
			FadePanel.gameObject.SetActive (false);
		}

	}
  


	/// <summary>
	/// Flips the info panel's active state, then plays the info tween forward in both cases.
	/// </summary>
	public void InfoActive(){

		if (PlayManager.instance.InfoPanel.activeInHierarchy) {
			PlayManager.instance.InfoPanel.SetActive (false);
		} else {
			PlayManager.instance.InfoPanel.SetActive (true);
		}
		InfoPanel.DOPlayForward ();
		if (InfoPanel.hasOnComplete) {
			if (PlayManager.instance.InfoPanel.activeInHierarchy) {
				PlayManager.instance.InfoPanel.SetActive (true);
			} else {
				PlayManager.instance.InfoPanel.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Opens settings after DoReset and sets PauseGame; in PlayOne it also shows the pause panel
	/// and hides the minimap. OnCompletePause at the end toggles timeScale, so in PlayOne at normal
	/// speed time ends at 0 when no settings tween has hasOnComplete set, but at 1 when the loop
	/// has already set it to 0.
	/// </summary>
	public void GarageToSettings(){
		DoReset ();
		PlayManager.instance.PauseGame = true;
		foreach (DOTweenAnimation tween in HomePage) {
			if (tween.gameObject.activeInHierarchy) {
				tween.gameObject.SetActive (false);
			}
			tween.DOPlayBackwards ();
		}
		FadeSettingPanel.gameObject.SetActive (true);
		FadeSettingPanel.DOPlayForward ();
		if (!PlayManager.instance.SettingPanel.activeInHierarchy) {
            PlayManager.instance.SettingPanel.SetActive(true);

			if (SceneManager.GetActiveScene ().name == "PlayOne") {
				PlayManager.instance.PausePanel.SetActive (true);
				// miniMapActive is inverted: passing true hides the minimap.
				miniMapActive (true);
			}
		}


		foreach (DOTweenAnimation tween in SettingsPage) {
			tween.DOPlayForward ();
			if (!tween.gameObject.activeInHierarchy) {
				tween.gameObject.SetActive (true);
			}
			if (SceneManager.GetActiveScene ().name == "PlayOne"){
				if (tween.hasOnComplete) {
					Debug.Log ("Done Pause");
					Time.timeScale = 0;
					PlayManager.instance.MiniMap.SetActive (false);
				} 
			} 

		}
		if(SceneManager.GetActiveScene().name == "PlayOne")
        {
			PlayManager.instance.SettingBack.SetActive (false);
		}
		screenNum = 2;

		OnCompletePause ();
	}

	/// <summary>
	/// Always restores normal time and clears PauseGame, whatever state the settings page was
	/// opened from.
	/// </summary>
	public void SettingsToGarage(){
		PlayManager.instance.PauseGame = false;
		Time.timeScale = 1;
		foreach (DOTweenAnimation tween in SettingsPage) {
			tween.DOPlayBackwards ();
		}

		FadeSettingPanel.DOPlayBackwards ();

		// In PlayOne the fade backdrop is hidden at once and the minimap shown again, without
		// waiting for the backward tween.
		if (SceneManager.GetActiveScene ().name == "PlayOne") {
			FadeSettingPanel.gameObject.SetActive (false);
			miniMapActive (false);
		} 
		if (FadeSettingPanel.hasOnComplete) {
			FadeSettingPanel.gameObject.SetActive (false);
			if (SceneManager.GetActiveScene ().name == "PlayOne") {
				PlayManager.instance.PausePanel.SetActive (false);
			}
		}

		foreach (DOTweenAnimation tween in HomePage) {
			if (!tween.gameObject.activeInHierarchy) {
				tween.gameObject.SetActive (true);
			}
			tween.DOPlayForward ();
		}
		screenNum = 0;
	}

    //Career Map Active
    public void GarageToCityMap()
    {
        // Free mode triggers its PlayManager call first; the custom or career variant of the city
        // map panel is chosen from IsCustomModeActive.
        if (PlayManager.instance.IsFreeMode)
        {
            PlayManager.instance.freeModePlayCall();
        }
        if (IsCustomModeActive)
        {
            PlayManager.instance.CityMapPanel.SetActive(true);
        }
        else
        {
            PlayManager.instance.CityMapPanelCareer.SetActive(true);
        }

		foreach (DOTweenAnimation tween in HomePage) {
			tween.DOPlayBackwards ();
		}

		FadePanel.gameObject.SetActive (true);
		FadePanel.DOPlayForward ();
		if (FadePanel.hasOnComplete) {
			FadePanel.gameObject.SetActive (false);
		}

		foreach (DOTweenAnimation tween in CityMap) {
			if (!tween.gameObject.activeInHierarchy) {
				tween.gameObject.SetActive (true);
			}
			tween.DOPlayForward ();
		}

		screenNum = 3;
	}

	/// <summary>
	/// Only the career map gets the staggered entry; custom mode skips it.
	/// </summary>
	public void CityMapCareerAnimate(){
		if (!IsCustomModeActive) {
			StartCoroutine (CityMapCareerAnimateCall ());
		}
	}

	/// <summary>
	/// CityMapCareer1 restarts together, then each CityMapCareer tween starts animateSpeed apart;
	/// with 5 entries and 0.1 seconds the last starts about 0.6 seconds after the call.
	/// </summary>
	IEnumerator CityMapCareerAnimateCall(){
		foreach (DOTweenAnimation play in CityMapCareer1) {
			play.DORestart (false);
		}
		yield return new WaitForSeconds (0.1f);
		foreach (DOTweenAnimation play in CityMapCareer) {
			yield return new WaitForSeconds (animateSpeed);
			play.DORestart (false);
			play.DOPlayForward ();
		}
		StopCoroutine (CityMapCareerAnimateCall ());
	}

	/// <summary>
	/// Leaves the city map toward the store: store tweens play forward and screenNum is left
	/// unchanged.
	/// </summary>
	public void MapToGarage(){
		foreach (DOTweenAnimation tween in CityMap) {
			tween.DOPlayBackwards ();
		}
		FadePanel.gameObject.SetActive (true);
		FadePanel.DOPlayForward ();
		if (FadePanel.hasOnComplete) {
			FadePanel.gameObject.SetActive (false);
			PlayManager.instance.CityMapPanel.SetActive (false);
			PlayManager.instance.CityMapPanelCareer.SetActive (false);
		}

		foreach (DOTweenAnimation tween in Store) {

			tween.DOPlayForward ();
		}
	}

	/// <summary>
	/// Leaves the city map toward the home page and sets screenNum back to 0.
	/// </summary>
	public void CityMapToGarage(){
		foreach (DOTweenAnimation tween in CityMap) {
			tween.DOPlayBackwards ();
		}
		FadePanel.gameObject.SetActive (true);
		FadePanel.DOPlayForward ();
		if (FadePanel.hasOnComplete) {
			FadePanel.gameObject.SetActive (false);
			PlayManager.instance.CityMapPanel.SetActive (false);
			PlayManager.instance.CityMapPanelCareer.SetActive (false);
		}

		foreach (DOTweenAnimation tween in HomePage) {
			if (!tween.gameObject.activeInHierarchy) {
				tween.gameObject.SetActive (true);
			}
			tween.DOPlayForward ();
		}
		screenNum = 0;
	}


	//Job page game to job
    

	public void GameToJobPage(){
        // Mission lock state is refreshed before the job page is shown.
        LevelClassUsable.instance.IsMissionLock();
		foreach (DOTweenAnimation tween in HomePage) {
			tween.DOPlayBackwards ();
		}
		PlayManager.instance.JobPanel.SetActive (true);
		foreach (DOTweenAnimation tween in JobPage) {
			tween.DOPlayForward ();
		}

		// Needs JobPage to hold at least one tween; its hasOnComplete flag decides whether the job
		// panel is hidden again in the same call.
		if (JobPage [0].hasOnComplete) {
			PlayManager.instance.JobPanel.SetActive (false);
		}

		screenNum = 4;
	}

	public void JobPageToGame(){
		// Steering is enabled again only when the stored "ControlsSet" value is 1.
		if(PlayerPrefs.GetInt("ControlsSet") == 1)
		{
			PlayManager.instance.SteeringGet = true;
		}	
		foreach (DOTweenAnimation tween in JobPage) {
            tween.DOPlayBackwards();
		}
		PlayManager.instance.JobPanel.SetActive (false);
		PlayManager.instance.PlayPanel.SetActive (true);
		PlayManager.instance.MinMapObj.SetActive (true);
		foreach (DOTweenAnimation tween in HomePage) {
            tween.DOPlayForward();
		}

		screenNum = 0;
    }

    /// <summary>
    /// Disables steering, shows the completion page, and has the timer format the time taken for
    /// display.
    /// </summary>
    public void CompleteJob()
    {

        PlayManager.instance.SteeringGet = false;
        PlayManager.instance.CompletePanel.SetActive(true);
        foreach (DOTweenAnimation tween in JobCompletePage)
        {
            tween.DOPlayForward();
        }
        foreach (DOTweenAnimation tween in HomePage)
        {
            tween.DOPlayBackwards();
        }
        screenNum = 5;

        TImerScript.instance.ConvertSecondsToMinutes(TImerScript.instance._thetimetaken);


    }
    /// <summary>
    /// The career and task panels are exclusive: opening the career panel plays the task page
    /// backward and hides it.
    /// </summary>
    public void CareerPanelM()
    {
        PlayManager.instance.PanelSettings(99);
        CareerPanel.SetActive(true);
        PlayManager.instance.ProfileTopPanel.SetActive(true);
        foreach (DOTweenAnimation tween in HomePage)
        {
            tween.DOPlayBackwards();
        }

        foreach (DOTweenAnimation tween in TaskPage)
        {
            tween.DOPlayBackwards();
        }
        DTaskPanel.SetActive(false);

        foreach (DOTweenAnimation tween in CareerPage)
        {
            tween.DOPlayForward();
        }
    }
    /// <summary>
    /// Task tweens are restarted first so the page always plays in from its start, while the career
    /// page plays backward.
    /// </summary>
    public void TaskPanelM()
    {
        PlayManager.instance.PanelSettings(99);
        DTaskPanel.SetActive(true);
        PlayManager.instance.ProfileTopPanel.SetActive(true);
        foreach (DOTweenAnimation tween in CareerPage)
        {
            tween.DOPlayBackwards();
        }
        foreach (DOTweenAnimation tween in TaskPage)
        {
            tween.DORestart(false);
        }
        foreach (DOTweenAnimation tween in TaskPage)
        {
            tween.DOPlayForward();
        }
    }
    /// <summary>
    /// Same return path as JobPageToGame but from the completion page; home tween objects are
    /// always activated before they play.
    /// </summary>
    public void CompleteToGame()
    {
		if(PlayerPrefs.GetInt("ControlsSet") == 1)
		{
			PlayManager.instance.SteeringGet = true;
		}	
        PlayManager.instance.CompletePanel.SetActive(false);
        foreach (DOTweenAnimation tween in JobCompletePage) {
            tween.DOPlayBackwards();
        }
        PlayManager.instance.PlayPanel.SetActive(true);
        PlayManager.instance.MinMapObj.SetActive(true);
        foreach (DOTweenAnimation tween in HomePage)
        {
            tween.gameObject.SetActive(true);
            tween.DOPlayForward();
        }
        screenNum = 0;
    }

    /// <summary>
    /// true hides the minimap and false shows it.
    /// </summary>
    public void miniMapActive(bool Active){
		if (Active) {
			PlayManager.instance.MiniMap.SetActive (false);
		} else {
			PlayManager.instance.MiniMap.SetActive (true);
		}
	}

    /// <summary>
    /// Toggles between paused and normal speed: 0 becomes 1, and any other value, such as 0.5,
    /// becomes 0.
    /// </summary>
    public void OnCompletePause()
    {
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// BuyDemoPageActive tracks the toggle: the first call shows the demo panel and hides its
    /// bottom panel, the next reverses both.
    /// </summary>
    public void BuyDemoMathod()
    {
        if (!BuyDemoPageActive)
        {
            BuyDemoPageActive = true;
            PlayManager.instance.BuyVehicleDemoPanel.SetActive(true);
            PlayManager.instance.BuyVehicleDemoBottomPanel.SetActive(false);
            foreach (DOTweenAnimation tween in BuyDemoPage)
            {
                tween.DOPlayForward();
            }
        }
        else
        {
            BuyDemoPageActive = false;
            foreach (DOTweenAnimation tween in BuyDemoPage)
            {
                tween.DOPlayBackwards();
            }
            PlayManager.instance.BuyVehicleDemoPanel.SetActive(false);
            PlayManager.instance.BuyVehicleDemoBottomPanel.SetActive(true);
        }
    }
    /// <summary>
    /// A finished task is stored as 1 under "taskComplete" followed by the task number; a claimed
    /// task (2) stays claimed.
    /// </summary>
    public void SaveTaskData(int TaskNum)
    {
        // For TaskNum 3 the key is "taskComplete3"; a missing key reads as 0, so it becomes 1,
        // while a stored 2 is left untouched.
        if (PlayerPrefs.GetInt("taskComplete" + TaskNum) != 2)
        {
            SaveTaskData(TaskNum,1);
        }
    }
    //save and update value of task name and reward
    private void SaveTaskData(int Task,int state){
			// The key is kept in the taskKey field as well as used to save.
			taskKey="taskComplete"+Task.ToString();
		PlayerPrefs.SetInt(taskKey, state);
		

	}

    /// <summary>
    /// Opens the city map directly and loads the daily tasks, as used when Home starts with
    /// "custommap".
    /// </summary>
    private void CustomMap()
    {
        GarageToCityMap();
        DailyTaskManager.instance.LoadTaskData();
    }

	/// <summary>
	/// Shows the custom-mode objects and hides the normal mode objects, or the reverse, and sets
	/// the matching prompt text.
	/// </summary>
	private void HideCustomModeObjects(){
		if (IsCustomModeActive) {
			instance.SelectText.text = "Select Source";
			foreach(GameObject modeObject in CustomObject){
				modeObject.SetActive (true);
			}
			foreach(GameObject modeObject in ModeObjecct){
				modeObject.SetActive (false);
			}
		} else {
			instance.SelectText.text = "Select City";
			foreach(GameObject modeObject in CustomObject){
				modeObject.SetActive (false);
			}
			foreach(GameObject modeObject in ModeObjecct){
				modeObject.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Texts and map points are reset only when not already in source mode, so a repeated press
	/// keeps the current source pick.
	/// </summary>
	public void SelectSourcePoint(){
		if (!SelectSource) {
			SelectText.text = "Select Source";
			SourceName.text = "SOURCE";
			DestinationName.text = "DESTINATION";
            MapSelection.instance.ResetMapPoint();
		}

		SelectSource = true;
		SelectDestination = false;
		SourceImage.sprite = SelectImage;
		DestinationImage.sprite = UnselectImage;
		SmallSource.SetActive (false);
		SmallDestination.SetActive (false);
		NextImage.sprite = UnselectImage;
		NextButton.interactable = false;
	}

	/// <summary>
	/// The small source marker is shown because a source has been chosen; the next button stays
	/// disabled until a destination is found.
	/// </summary>
	public void SelectDestinationPoint(){
		SelectSource = false;
		SelectDestination = true;
		SourceImage.sprite = UnselectImage;
		DestinationImage.sprite = SelectImage;
		SmallSource.SetActive (true);
		SmallDestination.SetActive (false);
		NextImage.sprite = UnselectImage;
		NextButton.interactable = false;
	}

	/// <summary>
	/// Both pick modes end and the next button is enabled once a valid route is set.
	/// </summary>
	private void SelectNextButton(){
		SelectSource = false;
		SelectDestination = false;
		SourceImage.sprite = UnselectImage;
		DestinationImage.sprite = UnselectImage;
		SmallSource.SetActive (true);
		SmallDestination.SetActive (true);
		NextImage.sprite = SelectImage;
		NextButton.interactable = true;
		SelectText.text = "READY TO GO";
	}

	/// <summary>
	/// Two-step confirm: the first press shows the job info panel, a press while it is showing
	/// starts the scene change and hides it.
	/// </summary>
	public void OnMapNext(){
		if (CustomJobInfoPanel.activeInHierarchy) {
			PlayManager.instance.PanelSettings (26);
			PlayManager.instance.SceneThree_next ();
			CustomJobInfoPanel.SetActive (false);
		} else {
			CustomJobInfoPanel.SetActive (true);
	    }
    }

	/// <summary>
	/// Turns off every route of every city; in Home each call also restarts a fill coroutine on
	/// that route image.
	/// </summary>
	public void ResetRouteMap()
    {
        for (int i = 0;i < NewGameManager.instance._gmMissionsLevels.Count;i++)
        {
            for(int j=0;j < NewGameManager.instance._gmMissionsLevels[i]._missions.Length; j++)
            {
				ActivateMapRoute (i, j, false);
            }
        }
    }

	/// <summary>
	/// In source mode the tapped number becomes the city and the mode then switches to destination.
	/// In destination mode the city's missions are searched for one whose DesCityNum equals the
	/// tap, and the selection is saved after either step.
	/// </summary>
	public void SelectJob(int number){
		if (SelectSource) {
            City = number;
			LevelClassUsable.instance.CityNum = (number);
            LoadSelectedCityJobs();
			ResetRouteMap ();
		}

		if (SelectDestination) {
			// In Selected City Now Road will Selection
			for (int i = 0; i < NewGameManager.instance._gmMissionsLevels [LevelClassUsable.instance.CityNum]._missions.Length; i++) {
				// Routes of the source city are cleared first so only the newly found route will
				// show.
				ActivateMapRoute (City, i, false);
			}

			// Get All Road By Destination City
			for (int i = 0; i < NewGameManager.instance._gmMissionsLevels [LevelClassUsable.instance.CityNum]._missions.Length; i++) {

                // The first matching mission wins: with DesCityNum values 2, 5, 7 and a tap of 5,
                // Road becomes 1 and route 1 of the source city is shown and filled.
                if (number == NewGameManager.instance._gmMissionsLevels[LevelClassUsable.instance.CityNum]._missions[i].DesCityNum)
                {
                    Road = (i);
					Destination = number;
					LevelClassUsable.instance.RoadNumber = (i);
					LevelClassUsable.instance.DestinationCity = (number);
					ActivateMapRoute (City, Road, true);
					LoadSelectedCityJobs ();
					SelectNextButton ();
					break;
				}else if (i == NewGameManager.instance._gmMissionsLevels[LevelClassUsable.instance.CityNum]._missions.Length-1){
					LoadSelectedCityJobs ();
					SelectText.text = "Select Destination";
					DestinationName.text = "DESTINATION"; 
					// The no-job prompt is skipped when the tapped point is the source point
					// itself.
					if (MapSelection.instance.SourcePoint == MapSelection.instance.DestinationPoint) {
						
					} else {
						NoJobPromptActive (true);
					}
					MapSelection.instance.UnSelectMapPoint (number);
					Debug.Log ("Select Point Call Time");
				}
			}

        }

		if (SelectSource) {
			SelectDestinationPoint ();
		}
		 LevelClassUsable.instance.SaveData ();
    }

    /// <summary>
    /// The destination argument is a mission index within the city, used to pick the route object;
    /// the fill animation runs only in Home.
    /// </summary>
    private void ActivateMapRoute(int city,int destination,bool active)
    {
		PlayManager.instance.City [city].City [destination].SetActive (active);
		if (SceneManager.GetActiveScene ().name == "Home") {
			MakeSmoothFill (PlayManager.instance.City [city].City [destination]);
		}
    }

	/// <summary>
	/// Objects without an Image are shown without the fill; otherwise the image restarts from
	/// empty.
	/// </summary>
	private void MakeSmoothFill(GameObject ImageObject){
		if (ImageObject.GetComponent<Image> ()) {
			FillImage = ImageObject.GetComponent<Image> ();
			FillImage.fillAmount = 0;
			StartCoroutine (MakeSmoothFill());
		}
    }

	/// <summary>
	/// WaitForSeconds uses scaled time, so the fill stalls while timeScale is 0; the loop ends once
	/// fillAmount reaches 1.
	/// </summary>
	IEnumerator MakeSmoothFill(){
		yield return new WaitForSeconds (0.01f);
		do {
			yield return new WaitForSeconds (FillTime);
			FillImage.fillAmount += FillAdd;
		} while (FillImage.fillAmount < 1f);
		StopCoroutine (MakeSmoothFill ());
	}

	/// <summary>
	/// Copies the saved pick from LevelClassUsable into NewGameManager's current city and mission,
	/// shows that route, and spawns a drop point marker at the mission's drop position before
	/// accepting the mission.
	/// </summary>
	public void StartCustomJob(){
		City = LevelClassUsable.instance.CityNum;
		Road = LevelClassUsable.instance.RoadNumber;
		Destination = LevelClassUsable.instance.DestinationCity;
        NewGameManager.instance._currentCityNo = City;
        NewGameManager.instance._currMissionIndex = Road;
		PlayManager.instance.ActiveRoute (City, Road, true);

        GameObject dropPoint = Instantiate(NewGameManager.instance._dropPoint, NewGameManager.instance._gmMissionsLevels[City]._missions[Road]._dropPoint.position, Quaternion.identity);

        AcceptMission();
    }

    /// <summary>
    /// The mission's _timers value feeds both the timer display and the fuel fill before the
    /// counter starts and the destination city becomes active.
    /// </summary>
    private void AcceptMission()
    {
        TImerScript.instance.ConvertSecondsToMinutes(NewGameManager.instance._gmMissionsLevels[LevelClassUsable.instance.CityNum]._missions[LevelClassUsable.instance.RoadNumber]._timers);
        PlayManager.instance.MissionSelectActive (false);
        PlayManager.instance.AcceptMission ();
        PlayManager.instance.PlayerHoltGo ();
        PlayManager.instance.MissionActive = true;
        FuelSystem.instance.FillFuel (NewGameManager.instance._gmMissionsLevels[LevelClassUsable.instance.CityNum]._missions[LevelClassUsable.instance.RoadNumber]._timers);
        TImerScript.instance.startCounter = true;
        CityManagerClass.instance.SwitchCity(LevelClassUsable.instance.DestinationCity);
        PlayManager.instance.DoubleClaim.interactable = true;
        PlayManager.instance.DoubleClaimPanel.SetActive (false);
        PickTriggerActive ();

    }

	/// <summary>
	/// Enables the pickup trigger of the selected source city.
	/// </summary>
	public void PickTriggerActive(){
        MapSelection.instance.PickTrigger[LevelClassUsable.instance.CityNum].SetActive(true);
    }

    public void LoadSelectedCityJobs()
    {
        if (SelectSource)
        {
            // The source name is read from the city's first mission, so each city needs at least
            // one mission.
            SourceName.text = NewGameManager.instance._gmMissionsLevels[City]._missions[0].CityName.ToUpper();
            SelectText.text = "Select Destination";
            DestinationName.text = "DESTINATION";
            
        }

        if (SelectDestination)
        {
            // The bound is checked against the CityNum city while the data is read from City;
            // SelectJob sets both from the same tap.
            if (Road < NewGameManager.instance._gmMissionsLevels[LevelClassUsable.instance.CityNum]._missions.Length)
            {
                DestinationName.text = NewGameManager.instance._gmMissionsLevels[City]._missions[Road].CouriorCity.ToUpper();
                // The int overload of Random.Range excludes its upper bound, so with 4 items the
                // result is 0 to 3.
                randomNum = UnityEngine.Random.Range (0, LevelClassUsable.instance.JobCustomModeCash [0].item.Length);
                PlayerPrefs.SetInt ("CustomCashNumber", randomNum);
                // "f0" formats with no decimals, so a cash value of 1250 shows as "€ 1250".
                JobMoneyText.text = "€ " + LevelClassUsable.instance.JobCustomModeCash [0].item [randomNum].ToString ("f0");
                JobDistance.text = NewGameManager.instance._gmMissionsLevels[City]._missions[Road].ShowDistance;
                JobTime.text = NewGameManager.instance._gmMissionsLevels[City]._missions[Road].ShowTime;
                SourceText.text = NewGameManager.instance._gmMissionsLevels[City]._missions[Road].CityName;
                DestinationText.text = NewGameManager.instance._gmMissionsLevels[City]._missions[Road].CouriorCity;
            }
        }
    }

    
    /// <summary>
    /// The no-job tween restarts each time the prompt is shown; hiding only deactivates the prompt.
    /// </summary>
    private void NoJobPromptActive(bool active)
    {
        NoJobPrompt.SetActive(active);
        if (active)
        {
            NoJobAnimate.DORestart(false);
            NoJobAnimate.DOPlayForward();
        }
    }

    /// <summary>
    /// Shows an interstitial, saves and displays the total travel distance, plays the completion
    /// page in from its start and freezes time.
    /// </summary>
    public void MissionComplete()
    {
		PlayManager.instance.FBad.ShowInterstitial();
        PlayManager.instance.SteeringGet = false;
        MissionCompletePanel.SetActive(true);
			PlayManager.instance.SaveTravelDistance ();
        DistanceValueText.text = PlayManager.instance.TotalTravel+"km";
        foreach (DOTweenAnimation tween in MissionCompletePage)
        {
            tween.DORestart(false);
        }
        foreach (DOTweenAnimation tween in MissionCompletePage)
        {
            tween.DOPlayForward();
        }
        foreach (DOTweenAnimation tween in HomePage)
        {
            tween.DOPlayBackwards();
        }
        Time.timeScale = 0;
    }

    /// <summary>
    /// Showing activates and replays the pop; hiding plays it backward and deactivates it at once
    /// only when hasOnComplete is set.
    /// </summary>
    public void BusUnlockPopPrompt(bool active)
    {
        if (active)
        {
            BusUnlockPop.gameObject.SetActive(active);
            BusUnlockPop.DORestart(false);
            BusUnlockPop.DOPlayForward();
        }
        else
        {
            BusUnlockPop.DOPlayBackwards();
            if (BusUnlockPop.hasOnComplete)
            {
                BusUnlockPop.gameObject.SetActive(active);
            }
        }
    }

    /// <summary>
    /// The camera is placed over the player at FullMapHeight whether opening or closing; opening
    /// starts at view 2 and freezes time, closing restores normal speed.
    /// </summary>
    public void FullMapActive(bool Active)
    {
        FullMapPanel.SetActive(Active);
        CamPos.x = PlayManager.instance.playerIns.transform.position.x;
        CamPos.y = FullMapHeight;
        CamPos.z = PlayManager.instance.playerIns.transform.position.z;
        FullMapCamera.transform.position = CamPos;
        FullMapCamera.enabled = Active;

        if (Active)
        {
            FullMapSwitchView(2);
            Time.timeScale = 0;
        }
        else
        {

            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// 1 and 2 set the zoom sizes, 3 does nothing, and 4 flips between them: at CamValue2x it goes
    /// to view 2 and otherwise to view 1, updating the zoom sprite.
    /// </summary>
    public void FullMapSwitchView(int number)
    {
        switch (number)
        {
            case 1:
                FullMapCamera.orthographicSize = CamValue2x;
                break;
            case 2:
                FullMapCamera.orthographicSize = CamValue4x;
                break;
            case 3:
                //Full Ammount
                break;
            case 4:
                //SwitchButton
                if (FullMapCamera.orthographicSize == CamValue2x)
                {
                    ZoomImage.sprite = ZoomInSprite;
                    FullMapSwitchView(2);
                }
                else
                {
                    ZoomImage.sprite = ZoomOutSprite;
                    FullMapSwitchView(1);
                }
                break;

        }
    }

    /// <summary>
    /// The button always shows the sprite of the view that a press would switch to.
    /// </summary>
    public void SwitchMapView()
    {
        if (IsSetteliteMapUse)
        {
            IsSetteliteMapUse = false;
            MapImage.sprite = TopDownImage;
            MapViewButtonImage.sprite = SetteliteSprite;
        }
        else
        {
            IsSetteliteMapUse = true;
            MapImage.sprite = SetteliteImage;
            MapViewButtonImage.sprite = topdownSprite;
        }
    }

    /// <summary>
    /// Assigns the texture only when a material is given, otherwise logs.
    /// </summary>
    public void ChangeMatTexture(Material mat, Texture mapTexture)
    {
        if (mat)
        {
            mat.mainTexture = mapTexture;
        }
        else
        {
            Debug.Log("Not Map material is set");
        }
    }

    /// <summary>
    /// Since UIAnimator ignores false, hiding here only deactivates the panel.
    /// </summary>
    public void AdFailed(bool active)
    {
        UnityAdFailedPanel.SetActive(active);
        UIAnimator(UnityAdFailedAnimate,active);
    }

    /// <summary>
    /// Shown only while the engine is off; the start-engine hint is shown as well even when active
    /// is false.
    /// </summary>
    public void EngineOffPrompt(bool active)
    {
        if (!PlayManager.instance.PlayerController.engineRunning)
        {
            EngineOffPanel.SetActive(active);
            UIAnimator(EngineOffAnimate, active);
            StartEngineAnimate(true);
        }
    }

    public void TurnEngineOnAnimate (bool active)
    {
        TurnEngineOnObject.SetActive(active);
        UIAnimator(TurnEngineOnAnime, active);
    }

    public void HealthAdPanelAnimate(bool active)
    {
        UIAnimator(HealthAdPanelAnime, active);
    }

    public void TimeAdPanelAnimate(bool active)
    {
        UIAnimator(TimeAdPanelAnime, active);
    }

    public void FuelAdPanelAnimate(bool active)
    {
        UIAnimator(FuelAdPanelAnime, active);
    }

    /// <summary>
    /// One-time hint: when "minimaptut" is missing it is set to 1 and the hint shows; once set to a
    /// nonzero value, later shows return early. Hiding the hint chains to the engine hint.
    /// </summary>
    public void TapMiniMapAnimate(bool active)
    {
        if (active)
        {
            if (PlayerPrefs.HasKey("minimaptut"))
            {
                if (PlayerPrefs.GetInt("minimaptut") != 0)
                {
                    return;
                }
            }
            else
            {
                PlayerPrefs.SetInt("minimaptut", 1);
            }
        }
        else
        {
            instance.TapEngineAnimate(true);
        }
        MinimapTapPanel.SetActive(active);
        UIAnimator(MinimapTapPanelAnimate, active);
    }

    /// <summary>
    /// Same one-time rule under "enginetaptut"; hiding it in custom mode schedules the music hint.
    /// </summary>
    public void TapEngineAnimate(bool active)
    {
        if (active)
        {
            if (PlayerPrefs.HasKey("enginetaptut"))
            {
                if (PlayerPrefs.GetInt("enginetaptut") != 0)
                {
                    return;
                }
            }
            else
            {
                PlayerPrefs.SetInt("enginetaptut", 1);
            }
        }
        else
        {
            if (PlayManager.instance.IsCustomMode)
            {
                // Invoke uses scaled time, so the two-second delay stretches while the game is
                // slowed or stopped.
                Invoke("TapMuisicCallDelay",2f);
            }
        }
        EngineTapPanel.SetActive(active);
        UIAnimator(EngineTapPanelAnimate, active);
    }

    private void TapMuisicCallDelay()
    {
        instance.TapMusicAnimate(true);   
    }
    
    /// <summary>
    /// Same one-time rule under "musictaptut", and the last hint in the chain.
    /// </summary>
    public void TapMusicAnimate(bool active)
    {
        if (active)
        {
            if (PlayerPrefs.HasKey("musictaptut"))
            {
                if (PlayerPrefs.GetInt("musictaptut") != 0)
                {
                    return;
                }
            }
            else
            {
                PlayerPrefs.SetInt("musictaptut", 1);
            }
        }
        MusicTapPanel.SetActive(active);
        UIAnimator(MusicTapPanelAnimate, active);
    }

    /// <summary>
    /// The ad tween also plays only when the fuel menu is showing and an ad tween is assigned.
    /// </summary>
    public void NoCoin(bool active)
    {
        NoCoinPanel.SetActive(active);
        UIAnimator(NoCoinAnimate, active);
        if ((FuelSystem.instance.FuelMenu.activeInHierarchy) && (NoCoinAdAnimate))
        {
            UIAnimator(NoCoinAdAnimate, active);
        }
    }

    public void StartEngineAnimate(bool active)
    {
        StartEngineObject.SetActive(active);
        UIAnimator(StartEngineAnime, active);
    }

    public void NoCoinPromptGarage(bool active)
    {
        PlayManager.instance.NoCoinPromptPanel.SetActive(active);
        UIAnimator(NoCoinPromptPanelAnimate,active); 
    }

    /// <summary>
    /// Only showing does anything: the tween restarts from its start and plays forward; false
    /// leaves it alone, so callers hide the panel themselves.
    /// </summary>
    public void UIAnimator(DOTweenAnimation AnimateObject, bool active)
    {
        if (active)
        {
            AnimateObject.DORestart(false);
            AnimateObject.DOPlayForward();
        }
    }

    /// <summary>
    /// Array form of the same rule, applied to each tween in order.
    /// </summary>
    public void UIAnimator(DOTweenAnimation[] AnimateObject, bool active)
    {
        if (active)
        {
            foreach (DOTweenAnimation tween in AnimateObject)
            {
                tween.DORestart(false);
                tween.DOPlayForward();
            }
        }
    }

    public void SpawnPassanger()
    {
        if (PassangerSpawn)
        {
            PassangerSpawn.TriggerAnEvent();
        }
    }
   
    public void ActiveVehicleUpdatePanel()
    {
        
    }

    /// <summary>
    /// The panel's active state is set before the tween, so on hide it is deactivated as the
    /// backward tween starts.
    /// </summary>
    private void PanelActiveAnimate(GameObject Panel, DOTweenAnimation AnimateObject, bool active)
    {
        Panel.SetActive(active);
        if (active)
        {
            AnimateObject.DORestart(false);
            AnimateObject.DOPlayForward();
        }
        else
        {
            AnimateObject.DOPlayBackwards();
        }
    }
    /// <summary>
    /// Opening or closing the panel also tells PlayManager to stop or resume the game. With nothing
    /// playing, musicactivereuse is cleared and the play/pause button hidden, so the automatic
    /// resume stays off.
    /// </summary>
    public void MusicPanelActive(bool Active)
    {
        if (Active)
        {
            PlayManager.instance.GameStopWithOutTime(true);
        }
        else
        {

            PlayManager.instance.GameStopWithOutTime(false);
        }

        instance.MusicFileBrowsButton.interactable = true;
        MusicCanvas.SetActive(Active);
        DirectPlayButtonImage.sprite = ChangeMusicImage;
        if (MusicAudioSource.isPlaying)
        {
            PlayPauseButton.SetActive(true);
            DirectPlayButtonImage.sprite = ChangeMusicImage;
        }
        else
        {
            musicactivereuse = false;
            PlayPauseButton.SetActive(false);
            DirectPlayButtonImage.sprite = PlayMusicImage;
        }

    }

    /// <summary>
    /// Pausing clears musicactivereuse so GameUpdate will not restart it; playing sets it, so the
    /// source is restarted whenever it stops.
    /// </summary>
    public void PlayPauseMusicCall()
    {
			if (MusicAudioSource.isPlaying) {
            musicactivereuse = false;
            DirectPlayButtonImage.sprite = ChangeMusicImage;
            MusicAudioSource.Pause();
			} else {
            musicactivereuse = true;
            MusicAudioSource.Play();
			}
    }

    /// <summary>
    /// Random.Range(0, 9) gives 0 to 8, the coins for that index are granted, and when images are
    /// used only the matching one stays enabled.
    /// </summary>
    public void AnimateGetGift()
    {
        GiftPanel.SetActive(true);
        GiftNumber = UnityEngine.Random.Range(0, 9);
        PlayManager.instance.GetMoreGold(GiftCoin[GiftNumber]);
        if (UseGiftImage)
        {
            foreach(Image giftImage in GiftImage)
            {
                giftImage.enabled = false;
            }
            GiftImage[GiftNumber].enabled = true;
        }
        UIAnimator(GiftUIGetAnimation,true);
        PlayManager.instance.SetGold();
    }

    public void CallingOnTimeZero()
    {
        StartCoroutine(TimeZero());
    }

    /// <summary>
    /// Waits one second, then logs "Calling - 0" to "Calling - 6" one second apart, about eight
    /// seconds in all.
    /// </summary>
    IEnumerator TimeZero()
    {
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < 7; i++)
        {
            yield return new WaitForSeconds(1f);
            Debug.Log("Calling - " + i);
        }
        StopCoroutine(TimeZero());
    }
}
