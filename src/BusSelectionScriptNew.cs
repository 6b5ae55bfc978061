/*
 * Runs a bus-selection screen where one bus model and its spec panel are shown at a time, keeping
 * cash, per-bus "Bus{n}Status" ownership flags (1 means owned) and "SelectedBus" in PlayerPrefs.
 * The left and right handlers step currentBus, swap the visible model through HideAllBuses, then
 * call BusStatus to show either the lock, buy button and price, or clear them. BuyButtonClicked
 * opens the confirm or not-enough-cash dialog and hides the buy controls and arrows until one of
 * the dialog buttons answers. SelectButtonClicked saves the choice and loads the scene named from
 * "CurrentLevel"; bus 1 counts as owned without a flag.
 */
using UnityEngine;
using UnityEngine.UI;


public class BusSelectionScriptNew : MonoBehaviour
{
    public Text cashText;
    public GameObject BuyButton;
    public GameObject Locked;
    /// <summary>
    /// Indexed by bus number minus 2, so busPrices[0] is the price of bus 2 and bus 1 has no entry.
    /// </summary>
    public int[] busPrices;
    public Text BusPriceText;
    public GameObject BuyDialog;
    public GameObject NotEnoughCashDialog;
    public GameObject leftButton, rightButton,VideoButton;
    public GameObject Bus5, Bus6, Bus7;
    public GameObject spec1, spec2, spec3;

    /// <summary>
    /// One-based number of the bus on screen; Start sets it to 1.
    /// </summary>
    private int currentBus;
    public GameObject unlockAll;

    /// <summary>
    /// Read from "CurrentLevel" only when a bus is selected, then used by LoadLevel to build the
    /// scene name.
    /// </summary>
    private int currentlevel;

    void Awake()
    {
		 // Shows the cash before the first frame; Update refreshes it every frame after that.
		 cashText.text = (" " + PlayerPrefs.GetInt("UserCash"));
    }
    void Start()
    {
        currentBus = 1;
        Time.timeScale = 1;
        HideAllBuses();
        // Bus5 with spec1 is the model shown for bus 1.
        Bus5.SetActive(true);
        spec1.SetActive(true);
    }
    public void unlockAllButtonClicked()
    {
    }

    public void UnLockEveryThing()
    {
		// Marks buses 2 to 4 owned, then BusStatus clears the lock display for whichever bus is on
		// screen.
		PlayerPrefs.SetInt("Bus2Status", 1);
		PlayerPrefs.SetInt("Bus3Status", 1);
		PlayerPrefs.SetInt("Bus4Status", 1);

        BusStatus(currentBus);

        if (unlockAll)
        {
            unlockAll.SetActive(false);
        }
        else if (unlockAll != null)
        {
            //For Old Levels Compatibility
            GameObject.Find("unlockall").SetActive(false);
        }
    }

    void Update()
    {
        // Runs every frame, so the arrows end up shown or hidden by this check after any handler
        // has set them: left is hidden on bus 1, right on bus 3.
        if (currentBus == 1)
        {
            leftButton.SetActive(false);
        }
        else
        {
            leftButton.SetActive(true);
        }

        if (currentBus == 3)
        {
            rightButton.SetActive(false);
        }
        else
        {
            rightButton.SetActive(true);
        }

        cashText.text = string.Empty + PlayerPrefs.GetInt("UserCash");
    }
    public void BackButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.LoadLevel("LevelSelection");
    }
    public void LeftButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // The branch picks the model one step to the left before currentBus changes: from 2 it
        // shows Bus5 (bus 1), from 3 it shows Bus6 (bus 2).
        if (currentBus == 1)
        {
            spec1.SetActive(true);
        }
        else if (currentBus == 2)
        {
            HideAllBuses();
            Bus5.SetActive(true);
            spec1.SetActive(true);
        }
        else if (currentBus == 3)
        {
            HideAllBuses();
            Bus6.SetActive(true);
            spec2.SetActive(true);
        }
        else if (currentBus == 4)
        {
           
            HideAllBuses();
            Bus7.SetActive(true);
            spec3.SetActive(true);
        }

        // Wraps from bus 1 to 4; otherwise steps down, so leaving bus 3 gives 2 and BusStatus then
        // reads "Bus2Status".
        if (currentBus == 1)
        {
            currentBus = 4;
        }
        else
        {
            currentBus--;

        }
        BusStatus(currentBus);
    }
    void HideAllBuses()
    {
        Bus5.SetActive(false);
        Bus6.SetActive(false);
        Bus7.SetActive(false);
        spec1.SetActive(false);
        spec2.SetActive(false);
        spec3.SetActive(false);
    }
    public void RightButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Mirrors the left handler: from 1 it shows Bus6 (bus 2), from 2 it shows Bus7 (bus 3).
        if (currentBus == 1)
        {
            HideAllBuses();
            Bus6.SetActive(true);
            spec2.SetActive(true);
        }
        else if (currentBus == 2)
        {
            HideAllBuses();
            Bus7.SetActive(true);
            spec3.SetActive(true);
        }
        else if (currentBus == 3)
        {
            HideAllBuses();
        }
       
        // Wraps from 4 back to 1; otherwise steps up by one.
        if (currentBus == 4)
        {
           
            currentBus = 1;
        }
        else
        {
            currentBus++;
        }
        BusStatus(currentBus);
    }
    void Cheat()
    {
        // Sets the owned flag for buses 1 to 4.
        for (int i = 1; i < 5; i++)
        {
            PlayerPrefs.SetInt("Bus" + i + "Status", 1);
        }
    }
    void BusStatus(int busNumber)
    {
        // Bus 1 skips the flag lookup. A missing key reads 0, so a bus never bought shows as
        // locked.
        if (busNumber != 1)
        {
            int busStatus = PlayerPrefs.GetInt("Bus" + busNumber + "Status");
			if (busStatus == 0)
			{
				Locked.SetActive(true);
				BuyButton.SetActive(true);
				// For bus 3 this shows busPrices[1] followed by "$". Status values other than 0 or
				// 1 leave the display as it was.
				BusPriceText.text = busPrices[busNumber - 2] + "$";
			}
			else if (busStatus == 1) {
			
				HideLockAndResetPriceAfterInApp ();

			}
        }
        else if (busNumber == 1)
        {
            HideLockAndResetPriceAfterInApp();

        }
    }

    /// <summary>
    /// Hides the lock and buy button and blanks the price text, the state shown for an owned bus.
    /// </summary>
    void HideLockAndResetPriceAfterInApp()
    {

        //For Old Levels Compatibility
        if (Locked)
        {
            Locked.SetActive(false);
        }
        else if (Locked != null)
        {
            GameObject.Find("locked").SetActive(false);
        }

        if (BuyButton)
        {
            BuyButton.SetActive(false);
        }
        else if (BuyButton != null)
        {
            GameObject.Find("Buy").SetActive(false);
        }


        if (BusPriceText)
        {
            BusPriceText.text = string.Empty;
        }
        else if (BusPriceText != null)
        {
            GameObject.Find("BusPrice").GetComponent<Text>().text = string.Empty;
        }


       


    }

    public void BuyButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int cash = PlayerPrefs.GetInt("UserCash");
        // Needs currentBus to be 2 or more, since bus 1 has no price entry. Either dialog hides
        // the buy button, lock and arrows while it is open.
        if (cash >= busPrices[currentBus - 2])
        {
            BuyDialog.SetActive(true);
            HideLockedButtons();
        }
        else
        {
            NotEnoughCashDialog.SetActive(true);
            HideLockedButtons();
        }
    }
	void HideLockedButtons()
	{
		BuyButton.SetActive(false);
		Locked.SetActive(false);
        leftButton.SetActive(false);
        rightButton.SetActive(false);
	}
    void ShowLockedButtons()
    {
        BuyButton.SetActive(true);
        Locked.SetActive(true);
        leftButton.SetActive(true);
        rightButton.SetActive(true);
    }
    public void OkButtonNotEnoughCash()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        NotEnoughCashDialog.SetActive(false);
        ShowLockedButtons();
    }

    public void NoButtonClickedBuyDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        BuyDialog.SetActive(false);
        ShowLockedButtons();
    }

    public void YesButtonClickedBuyDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        BuyDialog.SetActive(false);
        leftButton.SetActive(true);
        rightButton.SetActive(true);
        // The cash check already passed in BuyButtonClicked; for example 5000 cash and a 3000
        // price saves 2000.
        PlayerPrefs.SetInt("Bus" + currentBus + "Status", 1);
        int cash = PlayerPrefs.GetInt("UserCash");
        cash = cash - busPrices[currentBus - 2];
        PlayerPrefs.SetInt("UserCash", cash);
        cashText.text = string.Empty + cash;
    }
    public void nextButtonClicked()
    {
    }
    public void SelectButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int busStatus = PlayerPrefs.GetInt("Bus" + currentBus + "Status");


        // Bus 1 is always selectable; any other unowned bus goes to the purchase flow instead of
        // loading.
        if (busStatus == 1 || currentBus==1)
        {
            PlayerPrefs.SetInt("SelectedBus", currentBus);
            currentlevel = PlayerPrefs.GetInt("CurrentLevel");
            // Shows the loading image before the scene load starts.
            GameObject.Find("Loading").GetComponent<Image>().enabled = true;
            Debug.Log("Working");
            LoadLevel();
        }
        else
        {
            BuyButtonClicked();
        }
    }

    void LoadLevel()
    {
        // A "CurrentLevel" of 4 loads the scene "Level4".
        Application.LoadLevel("Level" + currentlevel);
    }

    public void freecash()
    {
        Debug.Log("Working");
        // Adds 100 to the stored cash; Update shows the new value on the next frame.
        PlayerPrefs.SetInt("UserCash", PlayerPrefs.GetInt("UserCash") + 100);
        Debug.Log("cash");
    }
}
