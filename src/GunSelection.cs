/*
 * Drives a gun selection and store screen: it shows one gun model with its specs at a time, sells
 * guns for gold, trades cash for gold, runs in-app purchases and loads scenes behind a progress
 * bar. Balances and unlock flags live in PlayerPrefs, and Update rereads them every frame, so any
 * method that writes a key shows up on the labels and lock buttons on the next frame. gunIndex is
 * the shared cursor: ActiveCras sets it, Update wraps it and looks up its price, and Unlock and
 * Select act on it. Dialog methods hide the gun models first, and Ok brings the current one back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GunSelection : MonoBehaviour {
	public Vector3 offset;
	public float speed = 2.5f;

	public Transform[] guns;
	public GameObject[] gunsSpecs, selectedImages;
	int gunIndex;
	public int[] prices;
	public GameObject unlockbtn, lockBtn;
	/// <summary>
	/// Price of the gun at gunIndex, looked up from prices in Update; Unlock charges this amount.
	/// </summary>
	private int currGunPrice;
	public Text price, price2, gold, cash, playerLvl;
	public Image lvlImage;
	private float lvlImageFill;
	public GameObject selectbtn, cashDialog, storeDialog, inAppDialog, noAdsDia, yesAdsDia, purchasesFailedDia, purchasesSuccessDia, adsRemoverDia;
	public Text purchasesSuccText;
	public GameObject loadingScreenBG;
	public Image fillImage;
	private int resumeGunIndex;
	public GameObject storeGOB, inappGOB, removeAdButton;
	public Text gunName;
	private AsyncOperation ao;

    private void Awake() {
        
    }

    // Use this for initialization
    void Start () {

		AdsManager.instance.HideBanner ();
		Time.timeScale = 1;
    	cashDialog.SetActive(false);
		noAdsDia.SetActive (false);
		yesAdsDia.SetActive (false);
		storeDialog.SetActive (false);
		inAppDialog.SetActive (false);
		purchasesSuccessDia.SetActive (false);
		gunName.text = "Pistol";
		purchasesFailedDia.SetActive (false);
		adsRemoverDia.SetActive (false);
		PlayerPrefs.SetInt ("FirstTime", 1);
        // Starts on gun 0, matching the Pistol name set above, and sets gunIndex to 0.
        ActiveCras(0);
		// Held as a float so the division by 10 keeps the fraction: LockLevels 4 gives (4 + 1) /
		// 10 = 0.5 fill and the label Lvl 5.
		lvlImageFill =PlayerPrefs.GetInt("LockLevels") + 1;
		lvlImageFill = lvlImageFill/ 10;
		lvlImage.fillAmount = lvlImageFill;
		playerLvl.text = "Lvl " + (PlayerPrefs.GetInt("LockLevels") + 1).ToString ();
		Invoke ("ShowStoreTut", 1);
	}

	void ShowStoreTut(){
		// A missing key reads 0, so the tutorial opens on the first visit only; storing 2 keeps it
		// closed afterwards.
		if (PlayerPrefs.GetInt ("ShowStoreTut") == 0) {
			PlayerPrefs.SetInt("ShowStoreTut" , 2);
			storeGOB.SetActive(true);
		}
	}

	public void ShowInappTut(){
		if (PlayerPrefs.GetInt ("ShowInappTut") == 0) {
			PlayerPrefs.SetInt("ShowInappTut" , 2);
			inappGOB.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Balances are reread every frame, so the purchase methods below never refresh these
		// labels themselves.
		gold.text = PlayerPrefs.GetInt ("Gold").ToString();
		cash.text = PlayerPrefs.GetInt ("Cash").ToString();
        // Wraps the index both ways before prices[gunIndex] and the Unlocked key are read.
        if (gunIndex < 0)
        {
            gunIndex = guns.Length - 1;
        }
        if (gunIndex == guns.Length)
        {
            gunIndex = 0;
        }

		if (currGunPrice == 0 || PlayerPrefs.GetInt ("Unlocked" + gunIndex) == gunIndex) {
			price.text = " ";
			price2.text = " ";
		} else {
			price2.text = "Unlock At";
			price.text = currGunPrice.ToString() + " GOLD";
		}
		
        // prices must have at least guns.Length entries, because the wrapped index reads it
        // directly.
        currGunPrice = prices[gunIndex];
        // A gun counts as unlocked when it is free or when "Unlocked"+gunIndex holds gunIndex. A
        // missing key reads 0, so gun 0 always passes.
        if (currGunPrice == 0 || PlayerPrefs.GetInt("Unlocked" + gunIndex) == gunIndex){
            unlockbtn.SetActive(false);
			lockBtn.SetActive(false);
			selectbtn.SetActive(true);
        }
		else{
			lockBtn.SetActive(true);
            unlockbtn.SetActive(true);
			selectbtn.SetActive(false);
		}
    }

	public void FreeGold(){
		HideAllGuns ();
	}

    public void Unlock(){
		// The purchase needs enough gold; for example, Gold 300 and price 250 leave 50.
		if (PlayerPrefs.GetInt("Gold") >= currGunPrice){
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - currGunPrice);
            
			// Gold is deducted before the flag is written, and the flag's value is the gun index
			// itself.
			PlayerPrefs.SetInt("Unlocked" + gunIndex, gunIndex);
			PlayerPrefs.SetInt ("unlockedLevels", 0);
        }
		else{
			// Not enough gold: the gun model is hidden and the store dialog opens instead.
			HideAllGuns ();
			storeDialog.SetActive(true);
		}
    }

	public void Ok(){
		// Reactivates the current gun, which the dialog methods hid through HideAllGuns.
		ActiveCras (gunIndex);
		storeDialog.SetActive (false);
		inAppDialog.SetActive (false);
		noAdsDia.SetActive (false);
		adsRemoverDia.SetActive (false);
		purchasesSuccessDia.SetActive (false);
		yesAdsDia.SetActive (false);
		purchasesFailedDia.SetActive (false);
		cashDialog.SetActive (false);
	}

	public void Select(){
		HideAllGuns ();
		// The choice is kept under the SelectedCar key as the gun's array index.
		PlayerPrefs.SetInt("SelectedCar" , gunIndex);
	}

	public void PreviousLevel(){
		AdsManager.instance.ShowUnityAd ();
		HideAllGuns ();
		// Loads the scene one build index before the current one.
		LoadTheLevel (SceneManager.GetActiveScene ().buildIndex - 1);
	}

	public void LoadTheLevel(int a){
		loadingScreenBG.SetActive (true);
		fillImage.gameObject.SetActive (true);
		StartCoroutine (LoadLevelWithRealProgressBar (a));
	}

	IEnumerator LoadLevelWithRealProgressBar(int a){
		ao = SceneManager.LoadSceneAsync (a);
		// With activation allowed, the scene switches as soon as loading finishes.
		ao.allowSceneActivation = true;
		
		while (!ao.isDone) {
			fillImage.fillAmount = ao.progress;
			
			// When progress reads exactly 0.9, the bar is drawn full instead.
			if(ao.progress == 0.9f){
				fillImage.fillAmount = 1;
			}
			yield return null;
		}
	}

    public void ActiveCras(int j){
        gunIndex = j;
        // gunsSpecs and selectedImages use the same index a, so they must be at least as long as
        // guns. An index outside the range hides every gun but is still stored in gunIndex.
        for(int a =0;a< guns.Length; a++){
            if(a == j){
                guns[a].gameObject.SetActive(true);
				gunsSpecs[a].SetActive(true);
				selectedImages[a].SetActive(true);
			}
            else{
                guns[a].gameObject.SetActive(false);
				gunsSpecs[a].SetActive(false);
				selectedImages[a].SetActive(false);
			}
        }
    }

	public void ShowGunName(int j){
		if (j == 0) {
			gunName.text = "Pistol";
		} else if (j == 1) {
			gunName.text = "MP5";
		} else if (j == 2) {
			gunName.text = "M4";
		} else if (j == 3) {
			gunName.text = "AK 47";
		} else if (j == 4) {
			gunName.text = "ShotGun";
		} else {
			gunName.text = "Unknown";
		}
	}

	/// <summary>
	/// Trades cash for gold in fixed bundles: 500 cash for 100 gold here, then 800 for 200, 1500
	/// for 300 and 2500 for 400 below. Without enough cash, the store and in-app dialogs close and
	/// the cash dialog opens.
	/// </summary>
	public void Buy100GoldOffer(){
		if (PlayerPrefs.GetInt ("Cash") >= 500) {
			PlayerPrefs.SetInt("Cash" , PlayerPrefs.GetInt("Cash")- 500);
			PlayerPrefs.SetInt("Gold" , PlayerPrefs.GetInt("Gold") + 100);
		} else {
			storeDialog.SetActive(false);
			inAppDialog.SetActive(false);
			cashDialog.SetActive(true);
		}
	}
	
	public void Buy200GoldOffer(){
		if (PlayerPrefs.GetInt ("Cash") >= 800) {
			PlayerPrefs.SetInt("Cash" , PlayerPrefs.GetInt("Cash")- 800);
			PlayerPrefs.SetInt("Gold" , PlayerPrefs.GetInt("Gold") + 200);
		} else {
			storeDialog.SetActive(false);
			inAppDialog.SetActive(false);
			cashDialog.SetActive(true);
		}
	}
	
	public void Buy300GoldOffer(){
		if (PlayerPrefs.GetInt ("Cash") >= 1500) {
			PlayerPrefs.SetInt("Cash" , PlayerPrefs.GetInt("Cash")- 1500);
			PlayerPrefs.SetInt("Gold" , PlayerPrefs.GetInt("Gold") + 300);
		} else {
			storeDialog.SetActive(false);
			inAppDialog.SetActive(false);
			cashDialog.SetActive(true);
		}
	}
	
	public void Buy400GoldOffer(){
		if (PlayerPrefs.GetInt ("Cash") >= 2500) {
			PlayerPrefs.SetInt("Cash" , PlayerPrefs.GetInt("Cash")- 2500);
			PlayerPrefs.SetInt("Gold" , PlayerPrefs.GetInt("Gold") + 400);
		} else {
			storeDialog.SetActive(false);
			inAppDialog.SetActive(false);
			cashDialog.SetActive(true);
		}
	}

    private void HideAllGuns(){
        // Only the models are hidden; specs and selection images keep their state.
        for (int a = 0; a < guns.Length; a++){
            guns[a].gameObject.SetActive(false);
        }
    }

	public void ShowStore(){
		HideAllGuns ();
		storeDialog.SetActive (true);
		inAppDialog.SetActive (false);
		cashDialog.SetActive (false);
	}

	public void ShowAdsRemover(){
		HideAllGuns ();
		adsRemoverDia.SetActive (true);
		storeDialog.SetActive (false);
		inAppDialog.SetActive (false);
		cashDialog.SetActive (false);
	}

	public void ShowInApPurchases(){
		HideAllGuns ();
		storeDialog.SetActive (false);
		inAppDialog.SetActive (true);
		cashDialog.SetActive (false);
	}

	public void Buy100GoldInApp(){
		// The number is the BuyInApp code, which sets both the reward and the success message.
		BuyInApp ("gold100", 1);
	}

	public void Buy200GoldInApp(){
		BuyInApp ("gold200", 2);
	}

	public void Buy300GoldInApp(){
		BuyInApp ("gold300", 3);
	}

	public void Buy400GoldInApp(){
		BuyInApp ("gold400", 4);
	}

	public void BuyFirstStory(){
		BuyInApp ("story2", 5);
	}



	public void BuyNoAdsInApp(){
		BuyInApp ("noads", 6);
	}

	/// <summary>
	/// Asks the store; unpaid shows the failed dialog. Paid gives the reward, then the message of
	/// the code: 1 to 4 gold, 5 story 2 (LockLevels at least 8, the end of story 1), 6 no ads.
	/// </summary>
	void BuyInApp(string product, int code){
		if (!Billing.Buy (product)) {
			PurchasesNotInitialized ();
			return;
		}
		if (code <= 4) {
			// Gold codes give code × 100, so code 3 adds 300.
			PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") + code * 100);
		} else if (code == 5 && PlayerPrefs.GetInt ("LockLevels") < 8) {
			PlayerPrefs.SetInt ("LockLevels", 8);
		} else if (code == 6) {
			// ShowAds must be written before RemoveAds, because the rerun AdsPurchased.Start reads
			// it to hide the button.
			PlayerPrefs.SetInt ("ShowAds", 1);
			RemoveAds ();
		}
		PurchasesSuccessfull (code);
	}

	public void PurchasesNotInitialized(){
		storeDialog.SetActive (false);
		inAppDialog.SetActive (false);
		cashDialog.SetActive (false);
		// Reached when the store call reports that the purchase did not go through.
		purchasesFailedDia.SetActive (true);
		purchasesSuccessDia.SetActive (false);
	}

	/// <summary>
	/// Codes 1 to 6 pick the message, and any other code keeps the previous text but still opens
	/// the dialog.
	/// </summary>
	public void PurchasesSuccessfull(int i){
		if(i == 1){
			purchasesSuccText.text = "Congratulations ! you have just purchased 100 Golds";
		}else if(i == 2){
			purchasesSuccText.text = "Congratulations ! you have just purchased 200 Golds";
		}else if(i == 3){
			purchasesSuccText.text = "Congratulations ! you have just purchased 300 Golds";
		}else if(i == 4){
			purchasesSuccText.text = "Congratulations ! you have just purchased 400 Golds";
		}else if(i == 5){
			purchasesSuccText.text = "Congratulations ! you have Unlocked the Story 2";
		}else if(i == 6){
			purchasesSuccText.text = "Congratulations ! You wont be seeing any Ad now !";
		}
		storeDialog.SetActive (false);
		inAppDialog.SetActive (false);
		cashDialog.SetActive (false);
		purchasesSuccessDia.SetActive (true);
		purchasesFailedDia.SetActive (false);
	}

	public void RemoveAds(){
		// Unity runs Start only once by itself, so calling it again makes the button re-check
		// ShowAds and hide right away.
		removeAdButton.GetComponent<AdsPurchased> ().Start ();
	}
}
