/*
 * Tracks a vehicle's fuel, drains it while the engine runs, and drives the gauge, the low-fuel
 * blink and the refill panels. LateUpdate calls FuelCalc each frame, which drains CurrentFuel,
 * recomputes FuelPercent, advances any pending refill, clamps fuel to 0..MaxFuel and triggers game
 * over once when the tank is empty. Paid and ad refills only set a target in fillAmount and raise
 * UseCoroutiene; FillCoroutine then raises the fuel frame by frame until it reaches that target.
 * FillFuel(float) sets MaxFuel and ActiveFuel, and draining and the gauge update depend on both.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelSystem : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; other scripts reach this component through it.
	/// </summary>
	public static FuelSystem instance;

	[Header("Fuel Define")]
	public Image FuelImage;

	public Text FuelPercentText;

	public Text FuelPercentText2;

	public Text LowFuelText;

	public Text GameMoneyText;

	public Text CoinText;

	public string LowFuelString;

	public GameObject FuelIcon;

	public GameObject FuelwhiteIcon;

	public GameObject FuelMenu;

	public GameObject EmptyPrompt;

	public GameObject PatrolPumpMenu;

	public GameObject PatrolPumpNotifi;

	public float FuelPercent;

	public Text FillFuelText;

	[Header("Conditions")]
	public bool IsFuelLow;

	public bool IsFuelLowPrompt;

	public bool IsFuelEmpty;

	public bool IsFuelEmptyPromt;

	public bool IsFuelBlink;

	public bool ActiveFuel;

	[Header("Fill Prompt")]
	public Image FillImage1;

	public Image FillImage2;

	public Sprite BImage1;

	public Sprite BImage2;

	public Sprite SImage1;

	public Sprite SImage2;

	public Text TitleText;

	public Text DetailedText;

	public GameObject CloseButton;

	public GameObject FillPanel1;

	public GameObject FillPanel2;

	public bool SwitchFillPanel;

	public bool UseCoroutiene;

	public Button OkPromtButton;

	[Header("Engine Notifi")]
	public GameObject ControlPanel;

	public GameObject FuelButtonPanel;

	public GameObject EngineOffPanel;

	public GameObject MiniMapPanel;

	public bool debugOn;

	/// <summary>
	/// Fuel an ad refill adds, as a share of MaxFuel.
	/// </summary>
	private float adFuelValue;

	/// <summary>
	/// FillFuel(float) overwrites this with half of its argument.
	/// </summary>
	public float MaxFuel = 200f;

	public float CurrentFuel = 200f;

	public float LowFuelToFill = 200f;

	/// <summary>
	/// Percentage at or below which fuel counts as low and the icon starts blinking; PatrolPump
	/// also uses it.
	/// </summary>
	public float NotifiOn = 30f;

	public float fuelFillRate = 10f;

	public string FillCostString = "Fill up your tank with 100% fuel by spending 500 or \nwatch a video to get 10% Fuel for Free.";

	public string FillCostString2 = "Fill up your tank with 100% fuel by spending 250 or \nwatch a video to get 10% Fuel for Free.";

	public int fuelFillCost = 500;

	public int fuelFillCost2 = 200;

	/// <summary>
	/// Target CurrentFuel for the running refill; FillCoroutine caps it at MaxFuel.
	/// </summary>
	public float fillAmount = 200f;

	/// <summary>
	/// When true, fuel drains only while the player's engine runs; when false it drains on every
	/// frame that fuel is active.
	/// </summary>
	public bool EngineRunning = true;

	/// <summary>
	/// True gives a full tank per ad; false gives 20% when empty and 10% otherwise.
	/// </summary>
	public bool IfFullByAd = true;

	[Header("Switch Panel(Bar)")]
	public string FuelFillingTitle = "FUEL FILLING";

	public string FuelFillingString = "PLEASE WAIT FOR THE FUEL RE-FILLING";

	public string FuelFilledTitle = "FUEL FILLED";

	public string FuelFilledString = "FUEL RE-FILLED SUCCESSFULL";

	/// <summary>
	/// Refill speed in fuel units per second: with step 1 and MaxFuel 200, an empty tank takes 200
	/// seconds to fill.
	/// </summary>
	public float step = 1f;

	public void Awake()
	{
		instance = this;
	}

	public void LateUpdate()
	{
		// Fuel is only consumed and updated outside free mode, so in free mode the gauge and texts
		// stay frozen, except while a paid fill is running.
		if (!PlayManager.instance.IsFreeMode || UseCoroutiene)
		{
			FuelCalc();
		}
	}

	public void FillFuelByAD()
	{
		FillFuelByADCoroutiene();
	}

	private void FillFuelByADCoroutiene()
	{
		if (!IfFullByAd)
		{
			// When the tank is empty, CurrentFuel is lifted above zero so FuelCalc stops flagging
			// it as empty. Clearing IsFuelEmptyPromt lets a later empty tank trigger game over
			// again.
			if (FuelPercent <= 0f)
			{
				adFuelValue = 20f * MaxFuel / 100f;
				CurrentFuel = 1.1f;
				IsFuelEmptyPromt = false;
			}
			else
			{
				adFuelValue = 10f * MaxFuel / 100f;
			}
		}
		else if (FuelPercent <= 0f)
		{
			adFuelValue = 100f * MaxFuel / 100f;
			CurrentFuel = 1.1f;
			IsFuelEmptyPromt = false;
		}
		else
		{
			adFuelValue = 100f * MaxFuel / 100f;
		}
		// The target is relative to the current fuel. For example, 150 + 200 gives 350, which
		// FillCoroutine caps at MaxFuel.
		fillAmount = CurrentFuel + adFuelValue;
		FuelMenu.SetActive(true);
		SwitchFillPanelBar(active: true);
		FillSwapeOnAd(active: true);
		// While this flag is set, LateUpdate keeps calling FuelCalc even in free mode.
		UseCoroutiene = true;
	}

	/// <summary>
	/// Sets the same 20%-if-empty or 10% target and starts filling without touching any panel.
	/// </summary>
	public void FillFuelByAD(float fuel)
	{
		if (FuelPercent <= 0f)
		{
			adFuelValue = 20f * MaxFuel / 100f;
		}
		else
		{
			adFuelValue = 10f * MaxFuel / 100f;
		}
		fillAmount = CurrentFuel + adFuelValue;
		UseCoroutiene = true;
	}

	/// <summary>
	/// Refused while the engine runs. At or below 50% the refill costs fuelFillCost, and above 50%
	/// it costs fuelFillCost2. A shortfall shows NoCoin and returns before anything is saved. On
	/// success the balance is debited through PlayManager.Gold, the target is set to MaxFuel, and
	/// the spend is added to the stored total.
	/// </summary>
	public void FillFuel()
	{
		if (PlayManager.instance.PlayerController.engineRunning)
		{
			return;
		}
		if (FuelPercent <= 50f && LevelClassUsable.instance.GameMoney < fuelFillCost)
		{
			UIAnimation.instance.NoCoin(active: true);
			return;
		}
		if (FuelPercent > 50f && LevelClassUsable.instance.GameMoney < fuelFillCost2)
		{
			UIAnimation.instance.NoCoin(active: true);
			return;
		}
		PlayManager.instance.Gold = LevelClassUsable.instance.GameMoney;
		if (FuelPercent <= 50f)
		{
			if (PlayManager.instance.Gold >= fuelFillCost)
			{
				SwitchFillPanelBar(active: true);
				PlayManager.instance.Gold -= fuelFillCost;
				LevelClassUsable.instance.GameMoney = PlayManager.instance.Gold;
				fillAmount = MaxFuel;
				FillSwapeOnAd(active: false);
				UseCoroutiene = true;
				FuelSpendCoin(fuelFillCost);
			}
		}
		else if (FuelPercent > 50f)
		{
			if (PlayManager.instance.Gold >= fuelFillCost2)
			{
				SwitchFillPanelBar(active: true);
				PlayManager.instance.Gold -= fuelFillCost2;
				LevelClassUsable.instance.GameMoney = PlayManager.instance.Gold;
				fillAmount = MaxFuel;
				FillSwapeOnAd(active: false);
				UseCoroutiene = true;
				FuelSpendCoin(fuelFillCost2);
			}
		}
		else
		{
			UIAnimation.instance.NoCoin(active: true);
		}
		PlayManager.instance.GoldText.text = "€" + LevelClassUsable.instance.GameMoney;
		PlayManager.instance.MoneyValueUpdate();
		LevelClassUsable.instance.SaveData();
	}

	public void FillPrompt()
	{
		if (FuelPercent <= 50f)
		{
			FillFuelText.text = FillCostString;
			CoinText.text = fuelFillCost.ToString();
		}
		else
		{
			FillFuelText.text = FillCostString2;
			CoinText.text = fuelFillCost2.ToString();
		}
		ObjectActive(FuelMenu, active: true);
	}

	public void EngineOffPrompt(bool active)
	{
		if (active)
		{
			if (PlayManager.instance.MissionActive)
			{
				ActiveFuelFillingProcess();
			}
			else if (PlayManager.instance.IsFreeMode)
			{
				ActiveFuelFillingProcess();
			}
		}
		else
		{
			ControlPanel.SetActive(value: true);
			MiniMapPanel.SetActive(value: true);
			FuelButtonPanel.SetActive(value: false);
			EngineOffPanel.SetActive(value: false);
		}
	}

	/// <summary>
	/// With the engine running, this swaps the controls for the fuel button panel; with it off, it
	/// hides the play UI and opens the refill prompt.
	/// </summary>
	private void ActiveFuelFillingProcess()
	{
		if (PlayManager.instance.PlayerController.engineRunning)
		{
			ControlPanel.SetActive(value: false);
			MiniMapPanel.SetActive(value: false);
			FuelButtonPanel.SetActive(value: true);
		}
		else
		{
			FuelButtonPanel.SetActive(value: false);
			EngineOffPanel.SetActive(value: false);
			PlayManager.instance.TimerPanel.SetActive(value: false);
			PlayManager.instance.PlayPanel.SetActive(value: false);
			FillPrompt(active: true);
		}
	}

	public void EngineOffPromptNotifi(bool active)
	{
		if (active)
		{
			if (PlayManager.instance.PlayerController.engineRunning)
			{
				EngineOffPanel.SetActive(value: true);
			}
			else
			{
				EngineOffPanel.SetActive(value: false);
			}
		}
		else
		{
			EngineOffPanel.SetActive(value: false);
		}
	}

	/// <summary>
	/// Switches back to FillPanel1, the cost choice, so a prompt shown after a finished fill
	/// doesn't reopen the progress bar.
	/// </summary>
	public void FillPrompt(bool active)
	{
		SwitchFillPanelBar(active: false);
		if (FuelPercent <= 50f)
		{
			FillFuelText.text = FillCostString;
			CoinText.text = fuelFillCost.ToString();
		}
		else
		{
			FillFuelText.text = FillCostString2;
			CoinText.text = fuelFillCost2.ToString();
		}
		ObjectActive(FuelMenu, active);
	}

	public void EmptyFuelPrompt(bool active)
	{
		Debug.Log("Empty Promt = " + active);
		PlayManager.instance.HidePlayPanel(active);
		ObjectActive(EmptyPrompt, active);
	}

	public void PatrolPump()
	{
		ObjectActive(PatrolPumpMenu, active: false);
	}

	/// <summary>
	/// The menu opens only below NotifiOn; at or above it, the menu keeps its current state.
	/// </summary>
	public void PatrolPump(bool active)
	{
		LowFuelText.text = LowFuelString;
		if (FuelPercent < NotifiOn)
		{
			ObjectActive(PatrolPumpMenu, active);
		}
	}

	public void NotifiFuelStop(bool active)
	{
		ObjectActive(PatrolPumpNotifi, active);
	}

	private void ObjectActive(GameObject panel, bool active)
	{
		panel.SetActive(active);
	}

	/// <summary>
	/// Sets up a tank: capacity is half the argument, the tank is full and draining is on. For
	/// example, 400 gives MaxFuel 200 and CurrentFuel 200.
	/// </summary>
	public void FillFuel(float fuel)
	{
		MaxFuel = fuel / 2f;
		CurrentFuel = MaxFuel;
		ActiveFuel = true;
		GetPercent(leftFuel: true);
	}

	public void FillFuelMax()
	{
		CurrentFuel = MaxFuel;
	}

	/// <summary>
	/// FuelPercent is computed before the refill step and the clamps, so the texts show this
	/// frame's pre-clamp value.
	/// </summary>
	private void FuelCalc()
	{
		if (ActiveFuel)
		{
			if (EngineRunning)
			{
				if (PlayManager.instance.PlayerController.engineRunning)
				{
					// Drains one fuel unit per second of frame time.
					CurrentFuel -= 1f * Time.deltaTime;
				}
			}
			else
			{
				CurrentFuel -= 1f * Time.deltaTime;
			}
			// The Unity bool conversion skips a missing or destroyed Image.
			if (FuelImage)
			{
				FuelImage.fillAmount = FuelPercent / 100f;
			}
		}
		GetPercent();
		if (FillPanel2.activeInHierarchy)
		{
			FillImage2.fillAmount = FuelPercent / 100f;
		}
		if (UseCoroutiene)
		{
			FillCoroutine();
		}
		if (CurrentFuel <= 0f)
		{
			IsFuelEmpty = true;
			CurrentFuel = 0f;
		}
		else
		{
			IsFuelEmpty = false;
		}
		if (CurrentFuel > MaxFuel)
		{
			CurrentFuel = MaxFuel;
		}
		// IsFuelEmptyPromt latches, so GameOver(3) fires only once per empty tank.
		if (IsFuelEmpty && !IsFuelEmptyPromt)
		{
			IsFuelEmptyPromt = true;
			PlayManager.instance.GameOver(3);
			if (PlayManager.instance.PlayerController.engineRunning)
			{
				PlayManager.instance.PlayGame();
			}
		}
		FuelPercentText.text = FuelPercent.ToString("f0") + "% FUEL LEFT";
		FuelPercentText2.text = FuelPercent.ToString("f0") + "%";
	}

	/// <summary>
	/// Gives 0..100 of MaxFuel: 60 of 200 is 30, which counts as low at the default NotifiOn of 30.
	/// IsFuelLowPrompt makes sure only one BlinkFuel coroutine starts.
	/// </summary>
	private void GetPercent()
	{
		FuelPercent = CurrentFuel * 100f / MaxFuel;
		if (FuelPercent <= NotifiOn)
		{
			IsFuelLow = true;
			if (!IsFuelLowPrompt)
			{
				IsFuelLowPrompt = true;
				StartCoroutine(BlinkFuel());
			}
		}
		else
		{
			IsFuelLow = false;
		}
	}

	/// <summary>
	/// Toggles the white icon once per second while fuel is low and not empty, then restores the
	/// normal icon. If fuel is still low after one more second, IsFuelLowPrompt stays set, so
	/// blinking won't restart until CloseFillFuelPromt clears it.
	/// </summary>
	private System.Collections.IEnumerator BlinkFuel()
	{
		FuelIcon.SetActive(value: false);
		do
		{
			IsFuelBlink = !IsFuelBlink;
			FuelwhiteIcon.SetActive(IsFuelBlink);
			yield return new WaitForSeconds(1f);
		}
		while (IsFuelLow && !IsFuelEmpty);
		FuelwhiteIcon.SetActive(value: false);
		FuelIcon.SetActive(value: true);
		yield return new WaitForSeconds(1f);
		if (!IsFuelLow)
		{
			IsFuelLowPrompt = false;
			FuelIcon.SetActive(value: true);
			StopCoroutine(BlinkFuel());
		}
	}

	/// <summary>
	/// With true, only LowFuelToFill changes: fuelFillRate 10 with MaxFuel 200 gives 20.
	/// </summary>
	private void GetPercent(bool leftFuel)
	{
		if (leftFuel)
		{
			LowFuelToFill = fuelFillRate * MaxFuel / 100f;
		}
		else
		{
			FuelPercent = CurrentFuel * 100f / MaxFuel;
		}
	}

	/// <summary>
	/// Chooses the BImage1/SImage1 pair at or above 50% and the BImage2/SImage2 pair below it.
	/// </summary>
	private void FillSwape()
	{
		FillImage2.fillAmount = FuelPercent / 100f;
		if (FuelPercent >= 50f)
		{
			FillImage1.sprite = BImage1;
			FillImage2.sprite = SImage1;
		}
		if (FuelPercent < 50f)
		{
			FillImage1.sprite = BImage2;
			FillImage2.sprite = SImage2;
		}
	}

	/// <summary>
	/// Ad refills use the BImage1/SImage1 pair; paid refills use BImage2/SImage2.
	/// </summary>
	private void FillSwapeOnAd(bool active)
	{
		if (active)
		{
			FillImage1.sprite = BImage1;
			FillImage2.sprite = SImage1;
		}
		else
		{
			FillImage1.sprite = BImage2;
			FillImage2.sprite = SImage2;
		}
	}

	/// <summary>
	/// FuelCalc calls this every frame while UseCoroutiene is set. It adds step times deltaTime
	/// until fillAmount is reached, hides the close button and enables OK above 98%. Once the
	/// target is met, it clears the flag and shows the filled texts.
	/// </summary>
	public void FillCoroutine()
	{
		if (fillAmount > MaxFuel)
		{
			fillAmount = MaxFuel;
		}
		if (CurrentFuel < fillAmount)
		{
			CurrentFuel += 1f * step * Time.deltaTime;
			if (CloseButton.activeInHierarchy)
			{
				CloseButton.SetActive(value: false);
			}
			TitleText.text = FuelFillingTitle;
			DetailedText.text = FuelFillingString;
			if (FuelPercent > 98f)
			{
				OkPromtButton.interactable = true;
			}
		}
		else
		{
			UseCoroutiene = false;
			OkPromtButton.interactable = true;
			TitleText.text = FuelFilledTitle;
			DetailedText.text = FuelFilledString;
		}
	}

	/// <summary>
	/// Stops any unfinished refill, clears the low-fuel latch, resets to the progress panel for the
	/// next ad fill and restores the driving controls.
	/// </summary>
	public void CloseFillFuelPromt()
	{
		UseCoroutiene = false;
		IsFuelLowPrompt = false;
		SwitchFillPanelBar(active: true);
		ControlPanel.SetActive(value: true);
		MiniMapPanel.SetActive(value: true);
		FuelButtonPanel.SetActive(value: false);
		EngineOffPanel.SetActive(value: false);
		OkPromtButton.interactable = false;
		CloseButton.SetActive(value: true);
		if (FuelMenu != null)
		{
			FuelMenu.SetActive(value: false);
		}
		PlayManager.instance.HidePlayPanel(Active: true);
		PlayManager.instance.resetInput();
	}

	/// <summary>
	/// True shows FillPanel2, the progress bar whose FillImage2 follows the percentage in FuelCalc;
	/// false shows FillPanel1.
	/// </summary>
	public void SwitchFillPanelBar(bool active)
	{
		if (active)
		{
			FillPanel1.SetActive(value: false);
			FillPanel2.SetActive(value: true);
		}
		else
		{
			FillPanel1.SetActive(value: true);
			FillPanel2.SetActive(value: false);
		}
	}

	/// <summary>
	/// Keeps a running total of coins spent on fuel under the PlayerPrefs key FuelSpendCoin; when
	/// the key is absent, the total starts at this spend.
	/// </summary>
	private void FuelSpendCoin(int coin)
	{
		if (PlayerPrefs.HasKey("FuelSpendCoin"))
		{
			coin = PlayerPrefs.GetInt("FuelSpendCoin") + coin;
		}
		PlayerPrefs.SetInt("FuelSpendCoin", coin);
	}
}
