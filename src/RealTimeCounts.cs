/*
 * Runs one timed special offer that persists across sessions through PlayerPrefs keys OFFER_AVAIL,
 * OFFER_START and OFFER_DUR. Start resumes a saved offer or creates a new one with a random
 * duration. Update counts down the remaining time into offerTimeLeftText and the PlayManager timer
 * text. DestroyLastOffer hides the offer button and saves the flag as 0 once the duration has
 * passed, or when T is pressed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RealTimeCounts : MonoBehaviour {

    public Text RealTime;
    public Text GameCountDown;

	private bool anyOffersCurrently = false;
    [Tooltip("The UI to be shown when there is an offer available")]
    public GameObject offerUI;
    [Tooltip ("The UI to be shown when there is an offer available")]
    public GameObject specialOfferWindow;
    public Text offerTimeLeftText;
	private System.DateTime offerStartTime;
	public int offerDurationHours;



	public string specialOfferBike = "BIG SAVINGS!! GET 40% OFF";
	void Start(){
	
		// create the offer scene here
		if (PlayerPrefs.GetInt ("OFFER_AVAIL") == 1){
			// Marked active first because CheckForLastOffer turns it off only when the saved offer
			// has expired; otherwise Update keeps counting it down.
			anyOffersCurrently = true;  // make sure to check the last offer
			CheckForLastOffer();
		}else{
			CreateOffer();
		}

		// The offer window always starts closed, whichever branch ran.
		SetOfferWindowOn (false);
	}




	void FixedUpdate () {
        RealTime.text = Time.realtimeSinceStartup.ToString();
    }



	void Update(){
		
		if (Input.GetKeyDown (KeyCode.T)) {
			// debug the offer
			if (anyOffersCurrently == true) {
				DestroyLastOffer ();
			} else {
				Debug.Log("NO OFFERS TO DESTROY!");
			}
		}

		if (anyOffersCurrently == false) {
			return;
		}
		// need to update the timer and destroy old offer
		System.DateTime currentTime = System.DateTime.Now;
		TimeSpan timeDifference = currentTime.Subtract(offerStartTime);
		// Truncated to whole hours, so 11 hours 59 minutes counts as 11.
		int offerHours = (int)timeDifference.TotalHours;


		if (offerHours >= offerDurationHours) {
			DestroyLastOffer();
		} else {
			// Example: duration 24, elapsed 2h15m20s gives offerHours 2, hours 21, minutes 44,
			// seconds 39, shown as "21:44:39".
			int hours = offerDurationHours - offerHours - 1;
			string hText = string.Empty, mText = string.Empty, sText = string.Empty;

			int minutes = 59 - timeDifference.Minutes;
			int seconds = 59 - timeDifference.Seconds;

			if (hours >= 10) {
				hText = hours.ToString();
			}else {
				hText = "0"+hours.ToString();
			}
			if (minutes >= 10) {
				mText = minutes.ToString();
			}else {
				mText = "0"+minutes.ToString();
			}
			if (seconds >= 10) {
				sText = seconds.ToString();
			}else {
				sText = "0"+seconds.ToString();
			}
			offerTimeLeftText.text = hText+":"+mText+":"+sText;
		}

        // Also runs on the frame the offer expires, copying the text as it was left.
        PlayManager.instance.SpacialOfferTimer.text = offerTimeLeftText.text;
	}


	private void CreateOffer(){
		if (anyOffersCurrently == false) {
            PlayManager.instance.SpacialOfferButton.SetActive(true);
            anyOffersCurrently = true;
			// create the offer start time
			offerStartTime = System.DateTime.Now;
			// Stored as text in the current culture's default format and parsed back with
			// Convert.ToDateTime in CheckForLastOffer.
			PlayerPrefs.SetString("OFFER_START",offerStartTime.ToString());
			Debug.Log ("Created a new offer at : " + offerStartTime);
			PlayerPrefs.SetInt ("OFFER_AVAIL", 1);

			// Integer Random.Range excludes 7, so the multiplier is 1 to 6, giving 12 to 72 hours
			// in steps of 12.
			int offerRand = UnityEngine.Random.Range(1,7);
			Debug.Log("The offer was created for duration of " + (offerRand*12).ToString()+" hours");
			offerDurationHours = 12*offerRand;
			PlayerPrefs.SetInt ("OFFER_DUR", 12*offerRand);
		}
	}


	private void CheckForLastOffer(){
		Debug.Log("Found an old offer!");
		offerDurationHours = PlayerPrefs.GetInt ("OFFER_DUR");
		offerStartTime = Convert.ToDateTime(PlayerPrefs.GetString ("OFFER_START"));

		// check for time difference
		System.DateTime currentTime = System.DateTime.Now;
		// Uses the same whole-hour truncation as Update; an unexpired offer stays active and
		// Update resumes its countdown.
		int offerHours = (int)currentTime.Subtract(offerStartTime).TotalHours;
		if (offerHours >= offerDurationHours) {
			// destroy the existing offer
			DestroyLastOffer();
		}
	}

	/// <summary>
	/// Leaves OFFER_START and OFFER_DUR saved; with OFFER_AVAIL at 0 the next Start creates a fresh
	/// offer instead of reading them.
	/// </summary>
	public void DestroyLastOffer(){
        PlayManager.instance.SpacialOfferButton.SetActive(false);
        anyOffersCurrently = false;
		PlayerPrefs.SetInt ("OFFER_AVAIL", 0);
	}


	public void SetOfferWindowOn(bool active){
        specialOfferWindow.SetActive(active);
	}
}
