/*
 * Drives a "MM : SS" timer display. In missions it counts seconds and minutes down each frame,
 * borrowing from minutes and calling GameOver(2) at zero, while adding elapsed time to
 * _thetimetaken. In free mode it counts _thetimetaken up and rebuilds minutes and seconds from it.
 * ConvertSecondsToMinutes loads a countdown and ResetTImer clears it.
 */
using UnityEngine;
using UnityEngine.UI;


public class TImerScript : MonoBehaviour {

	public static TImerScript instance;
	public Text timerText;
	public bool startCounter;
	public bool once = true;
	public float goTimer;
	public int realSeconds;
	public float seconds = 0;
	public float minutes = 0;

	public NewUIManager _uimng;
    public float _thetimetaken;
	public Text TimeTakenText;

    float ms;
    private void Awake()
    {
        instance = this;
    }
    // Update is called once per frame
    void Update () {
		if (startCounter == true)
        {
			// seconds falls by frame time, so it passes below zero rather than hitting it exactly,
			// and the next frame borrows a minute.
			if (seconds>0) {
				seconds = seconds - Time.deltaTime;
				_thetimetaken = _thetimetaken +Time.deltaTime;
				ms = (int) (seconds*1000f)%(1000);
			}else if (seconds == 0 || seconds < 0) {
				if (minutes > 0) {
					// Example: 3 minutes and -0.02 seconds becomes 2 minutes and 60 seconds; the
					// overshoot is dropped.
					seconds = 60;
					minutes = minutes -1;
				}else if (minutes == 0) {
                    startCounter = false;
                    timerText.text = "00 : 00";
                    if (PlayManager.instance.MissionActive)
                    {
                        PlayManager.instance.GameOver(2);
                    }
                }
			}
            // Ending the mission stops the countdown on the next frame even with time left.
            if (!PlayManager.instance.MissionActive)
            {
                startCounter = false;
                timerText.text = "00 : 00";
            }
        }
        
        // Runs regardless of startCounter, so both paths can change minutes and seconds in the
        // same frame if both are on.
        if(PlayManager.instance.IsFreeMode)
        {
            FreeModeTimer();
        }

        // Pads single-digit fields with a leading zero, e.g. 5 minutes 7 seconds shows "05 : 07".
        // Seconds are shown rounded, so 9.5 and above already take two digits.
        if (minutes < 10 && seconds >= 9.5f)
        {
            timerText.text = "0" + minutes.ToString() + " : " + seconds.ToString("f0");
        }

        else if (minutes > 9 && seconds < 9.5f)
        {
            timerText.text = minutes.ToString() + " : 0" + seconds.ToString("f0");
        }

        else if (minutes < 10 && seconds < 9.5f)
        {
            timerText.text = "0" + minutes.ToString() + " : 0" + seconds.ToString("f0");
        }
        else
        {
            timerText.text = minutes.ToString() + " : " + seconds.ToString("f0");
        }


        if (TimeTakenText) {
			TimeTakenText.text = timerText.text;
		}

		// Overrides the text formatted above after TimeTakenText has copied it, so the display
		// shows time only in free mode or during a mission.
		if (!PlayManager.instance.IsFreeMode && !PlayManager.instance.MissionActive)
        {
            timerText.text = "00 : 00";
        }
	}

	public void ResetTImer (){
		timerText.text = "00 : 00";
		seconds = 0;
		minutes = 0;
	}

	/// <summary>
	/// Example: 125.5 gives _wholeSeconds 125, seconds 5, minutes 2, ms 500; the fraction of a
	/// second is dropped and _thetimetaken restarts at zero.
	/// </summary>
	public void ConvertSecondsToMinutes (float _totalSeconds){
		int _wholeSeconds = (int)_totalSeconds;
        ms = (int)(_totalSeconds * 1000f) % (1000);
        seconds = (_wholeSeconds % 60);
		minutes = (_wholeSeconds / 60);
        _thetimetaken = 0;
	}

    /// <summary>
    /// Rebuilds whole minutes and seconds from a running total, e.g. 75.3 gives minutes 1 and
    /// seconds 15.
    /// </summary>
    void TimeIncreament(float TotalSeconds)
    {
        int _wholeSeconds = (int)TotalSeconds;

        seconds = (_wholeSeconds % 60);
        minutes = (_wholeSeconds / 60);
        if (_thetimetaken < 60)
        {
            minutes = 0;
        }


    }

    void FreeModeTimer()
    {
        _thetimetaken = _thetimetaken + Time.deltaTime;
        TimeIncreament(_thetimetaken);
            // At a whole-minute total, e.g. 120.4, seconds 0 and minutes 2 become seconds 60 and
            // minutes 1 before formatting.
            if (seconds == 0 || seconds < 0)
            {
                if (minutes > 0)
                {
                
                    seconds = 60;
                    minutes = minutes - 1;

                }
            }

            if (seconds == 0 || seconds < 0)
            {
                if (minutes == 0)
                {
                    timerText.text = "00 : 00";
                }
            }
    }
}
