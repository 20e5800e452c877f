/*
 * Drives a power-upgrade screen that shows the coin balance and the level, price and progress bar
 * of seven upgrades, with a buy button for each. Every value is read from and written to
 * UpdateSQLData.Instance. getFillBarData reloads that state and redraws the panel; it runs on each
 * enable and after each successful purchase. Each buy handler checks coins, then a level cap, then
 * deducts the price, raises the level and its value, and pushes the change through UpdateSQLData
 * and ExistingDBScript. Too few coins opens the coin shop, and Back returns to the splash panel
 * once an exit animation ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpgradePanel : MonoBehaviour
{
	// Filed Bar
	public Image Magnet_UpdateFilledImage, Bomb_UpdateFilledImage, Missile_UpdateFilledImage, maelStrom_UpdateFilledImage, Increase_Magnet_TimeFilledImage,
	Increase_MaelStrom_TimeFilledImage, Coin_SpawnFilledImage;

	bool firstTimeNot;

	public Text _coinText;

	// Other Text
	[Header("------------Display Price Teg------------")]
	public Text magnetPriceText;
	public Text bombPriceText;
	public Text missilePriceText;
	public Text maelStromPriceText;
	public Text magnetTimePriceText;
	public Text maelStromTimePriceText;
	public Text coinSpawnPriceText;

	[Header("------------Display Status Teg------------")]
	public Text magnetStatusText;
	public Text bombStatusText;
	public Text missileStatusText;
	public Text maelStromStatusText;
	public Text magnetTimeStatusText;
	public Text maelStromTimeStatusText;
	public Text coinSpawnStatusText;

	void Start() {
		}

		/// <summary>
		/// Refreshes on every activation, so values changed while the panel was hidden appear when
		/// it is reopened.
		/// </summary>
		void OnEnable() {
			getFillBarData ();
		}

		/// <summary>
		/// The coin label is set before the two loader calls, so it shows T_Coin as held before
		/// they run; every bar and label after them uses the values they load.
		/// </summary>
		public void getFillBarData() {
			_coinText.text = UpdateSQLData.Instance.T_Coin.ToString ();
			UpdateSQLData.Instance.Get_Update_Power_FillBar_Value ();
			UpdateSQLData.Instance.Get_Update_Power_Status_Value ();

			// These four counts fill their bars by 0.20 per unit, so 5, the purchase cap, fills a
			// bar; for example, 3 gives 0.6.
			Magnet_UpdateFilledImage.fillAmount = UpdateSQLData.Instance.maxMagnetOnGround * .20f;
			Bomb_UpdateFilledImage.fillAmount = UpdateSQLData.Instance.maxBombOnGround * .20f;
			Missile_UpdateFilledImage.fillAmount = UpdateSQLData.Instance.maxMissileOnGround * .20f;
			maelStrom_UpdateFilledImage.fillAmount = UpdateSQLData.Instance.maxBhavanderOnGround * .20f;
			// Time bars divide by 30, so 15 gives 0.5 and 30 fills the bar; each time purchase
			// adds 5.
			Increase_Magnet_TimeFilledImage.fillAmount = UpdateSQLData.Instance.increaseMagnetTime / 30f;
			Increase_MaelStrom_TimeFilledImage.fillAmount = UpdateSQLData.Instance.increaseBhavanderTime / 30f;
			// The coin bar offsets its level by 3 over 10: level 0 shows 0.3, and level 7, the cap
			// in OnCoinSpeedUpdateClick, gives 1.0.
			Coin_SpawnFilledImage.fillAmount = (UpdateSQLData.Instance.coinTimeStatus + 3) / 10f;

			magnetPriceText.text = UpdateSQLData.Instance.magnetCurrentPrice.ToString ();
			bombPriceText.text = UpdateSQLData.Instance.bombCurrentPrice.ToString ();
			missilePriceText.text = UpdateSQLData.Instance.missileCurrentPrice.ToString ();
			maelStromPriceText.text = UpdateSQLData.Instance.bhavanderCurrentPrice.ToString ();
			magnetTimePriceText.text = UpdateSQLData.Instance.magnetTimePrice.ToString ();
			maelStromTimePriceText.text = UpdateSQLData.Instance.bhavanderTimePrice.ToString ();
			coinSpawnPriceText.text = UpdateSQLData.Instance.coinTimePrice.ToString ();

			// Labels read current/max, and the denominators 5, 30 and 10 match the bar divisors
			// above, so a label and its bar stay in step, for example 3/5 beside a 0.6 bar.
			magnetStatusText.text = UpdateSQLData.Instance.maxMagnetOnGround + "/" + 5;
			bombStatusText.text = UpdateSQLData.Instance.maxBombOnGround + "/" + 5;
			missileStatusText.text = UpdateSQLData.Instance.maxMissileOnGround + "/" + 5;
			maelStromStatusText.text = UpdateSQLData.Instance.maxBhavanderOnGround + "/" + 5;
			magnetTimeStatusText.text = UpdateSQLData.Instance.increaseMagnetTime + "/" + 30;
			maelStromTimeStatusText.text = UpdateSQLData.Instance.increaseBhavanderTime + "/" + 30;
			coinSpawnStatusText.text = (UpdateSQLData.Instance.coinTimeStatus + 3) + "/" + 10;
		}


		/// <summary>
		/// The click is logged and the sound played before any check, so both happen even when the
		/// purchase is refused. If coins suffice but magnetStatus is already 5, nothing more
		/// happens and no coins are taken.
		/// </summary>
		public void OnMagnetUpdateClick() {

		GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "Magnet_Button_Click", 1);
			UIManagerSplash.Instance.btSoundPlay ();
			// The >= test lets an exact balance buy: 200 coins at a price of 200 buys and leaves
			// 0.
			if (UpdateSQLData.Instance.T_Coin >= UpdateSQLData.Instance.magnetCurrentPrice) {
				if (UpdateSQLData.Instance.magnetStatus < 5) {
					// The price is deducted before the level rises, so the charge is the price
					// loaded for the current level.
					UpdateSQLData.Instance.T_Coin -= UpdateSQLData.Instance.magnetCurrentPrice;
					UpdateSQLData.Instance.magnetStatus = UpdateSQLData.Instance.magnetStatus + 1;
					UpdateSQLData.Instance.maxMagnetOnGround = UpdateSQLData.Instance.maxMagnetOnGround + 1;


					UpdateSQLData.Instance.UpdateGeneralInfoSplash ();

					// Set before Update_PlayArea_Info so that call, which takes no arguments, sees
					// the new count.
					UpdateSQLData.Instance.playareaMagnet = UpdateSQLData.Instance.maxMagnetOnGround;

					UpdateSQLData.Instance.Update_PlayArea_Info ();

			// Passes row 1, a name, six price values (the last 0), then the new level and count;
			// the other handlers make the same call with their own row, name and prices.
			ExistingDBScript.Instance.Update_UpdatePower_Price(1, "Magnet_Ground", 200, 400, 800, 1600, 3000, 0, UpdateSQLData.Instance.magnetStatus, UpdateSQLData.Instance.maxMagnetOnGround);
					// Redraws from reloaded data, so the new coins, bar, label and price appear at
					// once.
					getFillBarData ();
				}
			} else {
				// Reached only on too few coins; the coin shop slides in with its ChallengeIN
				// animation.
				UIManagerSplash.Instance.coinShopPanel.gameObject.SetActive (true);
				UIManagerSplash.Instance.coinShopAnimation.Play ("ChallengeIN");
				Debug.Log ("Not True");
			}
		}

		/// <summary>
		/// Same flow as OnMagnetUpdateClick, driven by bombStatus, maxBombOnGround and
		/// bombCurrentPrice, writing row 2.
		/// </summary>
		public void OnBombUpdateClick() {
		GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "Bomb_Button_Click", 1);
			UIManagerSplash.Instance.btSoundPlay ();

			if (UpdateSQLData.Instance.T_Coin >= UpdateSQLData.Instance.bombCurrentPrice) {
				if (UpdateSQLData.Instance.bombStatus < 5) {
					UpdateSQLData.Instance.T_Coin -= UpdateSQLData.Instance.bombCurrentPrice;
					UpdateSQLData.Instance.bombStatus = UpdateSQLData.Instance.bombStatus + 1;
					UpdateSQLData.Instance.maxBombOnGround = UpdateSQLData.Instance.maxBombOnGround + 1;


					UpdateSQLData.Instance.UpdateGeneralInfoSplash ();

					UpdateSQLData.Instance.playareaBomb = UpdateSQLData.Instance.maxBombOnGround;

					UpdateSQLData.Instance.Update_PlayArea_Info ();

			ExistingDBScript.Instance.Update_UpdatePower_Price(2, "Bomb_Ground", 200, 400, 800, 1200, 2400, 0, UpdateSQLData.Instance.bombStatus, UpdateSQLData.Instance.maxBombOnGround);
					getFillBarData ();
				}
			} else {
				UIManagerSplash.Instance.coinShopPanel.gameObject.SetActive (true);
				UIManagerSplash.Instance.coinShopAnimation.Play ("ChallengeIN");
				Debug.Log ("Not True");
			}
		}

		/// <summary>
		/// Same flow for missiles, driven by missileStatus and missileCurrentPrice, writing row 3
		/// with a lower first price of 150.
		/// </summary>
		public void OnMissileUpdateClick() {
		GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "Missile_Button_Click", 1);
			UIManagerSplash.Instance.btSoundPlay ();

			if (UpdateSQLData.Instance.T_Coin >= UpdateSQLData.Instance.missileCurrentPrice) {
				if (UpdateSQLData.Instance.missileStatus < 5) {
					UpdateSQLData.Instance.T_Coin -= UpdateSQLData.Instance.missileCurrentPrice;
					UpdateSQLData.Instance.missileStatus = UpdateSQLData.Instance.missileStatus + 1;
					UpdateSQLData.Instance.maxMissileOnGround = UpdateSQLData.Instance.maxMissileOnGround + 1;


					UpdateSQLData.Instance.UpdateGeneralInfoSplash ();

					UpdateSQLData.Instance.playareaMissile = UpdateSQLData.Instance.maxMissileOnGround;

					UpdateSQLData.Instance.Update_PlayArea_Info ();

			ExistingDBScript.Instance.Update_UpdatePower_Price(3, "Missile_Ground", 150, 300, 600, 1200, 2400, 0, UpdateSQLData.Instance.missileStatus, UpdateSQLData.Instance.maxMissileOnGround);
					getFillBarData ();
				}
			} else {
				UIManagerSplash.Instance.coinShopPanel.gameObject.SetActive (true);
				UIManagerSplash.Instance.coinShopAnimation.Play ("ChallengeIN");
				Debug.Log ("Not True");
			}
		}

		/// <summary>
		/// Same flow for the bhavander fields, which this panel shows in its maelStrom elements;
		/// writes row 4.
		/// </summary>
		public void OnMaelStromUpdateClick() {
		GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "MaelStrom_Button_Click", 1);
			UIManagerSplash.Instance.btSoundPlay ();

			if (UpdateSQLData.Instance.T_Coin >= UpdateSQLData.Instance.bhavanderCurrentPrice) {
				if (UpdateSQLData.Instance.bhavanderStatus < 5) {
					UpdateSQLData.Instance.T_Coin -= UpdateSQLData.Instance.bhavanderCurrentPrice;
					UpdateSQLData.Instance.bhavanderStatus = UpdateSQLData.Instance.bhavanderStatus + 1;
					UpdateSQLData.Instance.maxBhavanderOnGround = UpdateSQLData.Instance.maxBhavanderOnGround + 1;


					UpdateSQLData.Instance.UpdateGeneralInfoSplash ();

					UpdateSQLData.Instance.playareaMaelstrom = UpdateSQLData.Instance.maxBhavanderOnGround;

					UpdateSQLData.Instance.Update_PlayArea_Info ();

			ExistingDBScript.Instance.Update_UpdatePower_Price(4, "Strome_Ground", 200, 400, 800, 1600, 3500, 0, UpdateSQLData.Instance.bhavanderStatus, UpdateSQLData.Instance.maxBhavanderOnGround);
					getFillBarData ();
				}
			} else {
				UIManagerSplash.Instance.coinShopPanel.gameObject.SetActive (true);
				UIManagerSplash.Instance.coinShopAnimation.Play ("ChallengeIN");
				Debug.Log ("Not True");
			}
		}

		/// <summary>
		/// Same flow for the magnet time upgrade, but each purchase adds 5 to increaseMagnetTime
		/// instead of 1, so five purchases add 25.
		/// </summary>
		public void OnMagnetTimeUpdateClick() {
		GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "MTime_Button_Click", 1);
			UIManagerSplash.Instance.btSoundPlay ();

			if (UpdateSQLData.Instance.T_Coin >= UpdateSQLData.Instance.magnetTimePrice) {
				if (UpdateSQLData.Instance.magnetTimeStatus < 5) {
					UpdateSQLData.Instance.T_Coin -= UpdateSQLData.Instance.magnetTimePrice;
					UpdateSQLData.Instance.magnetTimeStatus = UpdateSQLData.Instance.magnetTimeStatus + 1;
					UpdateSQLData.Instance.increaseMagnetTime = UpdateSQLData.Instance.increaseMagnetTime + 5;


					UpdateSQLData.Instance.UpdateGeneralInfoSplash ();

					UpdateSQLData.Instance.playareaMagnetTime = UpdateSQLData.Instance.increaseMagnetTime;

					UpdateSQLData.Instance.Update_PlayArea_Info ();

			ExistingDBScript.Instance.Update_UpdatePower_Price(5, "Increase_Magnet_Time", 100, 200, 400, 800, 2000, 0, UpdateSQLData.Instance.magnetTimeStatus, UpdateSQLData.Instance.increaseMagnetTime);
					getFillBarData ();
				}
			} else {
				UIManagerSplash.Instance.coinShopPanel.gameObject.SetActive (true);
				UIManagerSplash.Instance.coinShopAnimation.Play ("ChallengeIN");
				Debug.Log ("Not True");
			}
		}

		/// <summary>
		/// Mirror of OnMagnetTimeUpdateClick for the bhavander time fields, writing row 6; each
		/// purchase adds 5 to increaseBhavanderTime.
		/// </summary>
		public void OnMaelStromTimeUpdateClick() {

		GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "StromTime_Button_Click", 1);
			UIManagerSplash.Instance.btSoundPlay ();

			if (UpdateSQLData.Instance.T_Coin >= UpdateSQLData.Instance.bhavanderTimePrice) {
				if (UpdateSQLData.Instance.bhavanderTimeStatus < 5) {
					UpdateSQLData.Instance.T_Coin -= UpdateSQLData.Instance.bhavanderTimePrice;
					UpdateSQLData.Instance.bhavanderTimeStatus = UpdateSQLData.Instance.bhavanderTimeStatus + 1;
					UpdateSQLData.Instance.increaseBhavanderTime = UpdateSQLData.Instance.increaseBhavanderTime + 5;


					UpdateSQLData.Instance.UpdateGeneralInfoSplash ();

					UpdateSQLData.Instance.playareaMaelstromTime = UpdateSQLData.Instance.increaseBhavanderTime;

					UpdateSQLData.Instance.Update_PlayArea_Info ();

			ExistingDBScript.Instance.Update_UpdatePower_Price(6, "Increase_Strom_Time", 100, 200, 400, 800, 1800, 0, UpdateSQLData.Instance.bhavanderTimeStatus, UpdateSQLData.Instance.increaseBhavanderTime);
					getFillBarData ();
				}
			} else {
				UIManagerSplash.Instance.coinShopPanel.gameObject.SetActive (true);
				UIManagerSplash.Instance.coinShopAnimation.Play ("ChallengeIN");
				Debug.Log ("Not True");
			}
		}

		/// <summary>
		/// Differs from the other handlers: the cap is 7 levels, not 5, and each purchase lowers
		/// coinSpwanSpeed by 1 instead of raising a value.
		/// </summary>
		public void OnCoinSpeedUpdateClick() {

		GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "CoinSpeed_Button_Click", 1);
			UIManagerSplash.Instance.btSoundPlay ();

			if (UpdateSQLData.Instance.T_Coin >= UpdateSQLData.Instance.coinTimePrice) {
				// Buying at level 6 reaches 7, and getFillBarData then shows 10/10 and a full bar;
				// at level 7 the button does nothing once coins suffice.
				if (UpdateSQLData.Instance.coinTimeStatus < 7) {
					UpdateSQLData.Instance.T_Coin -= UpdateSQLData.Instance.coinTimePrice;
					UpdateSQLData.Instance.coinTimeStatus = UpdateSQLData.Instance.coinTimeStatus + 1;
					UpdateSQLData.Instance.coinSpwanSpeed = UpdateSQLData.Instance.coinSpwanSpeed - 1;


					UpdateSQLData.Instance.UpdateGeneralInfoSplash ();

					UpdateSQLData.Instance.playareaCoinspeed = UpdateSQLData.Instance.coinSpwanSpeed;

					UpdateSQLData.Instance.Update_PlayArea_Info ();

			// All six price values are nonzero here, and the last argument is the lowered
			// coinSpwanSpeed.
			ExistingDBScript.Instance.Update_UpdatePower_Price(7, "Coin_Spwan_Speed", 200, 400, 600, 1200, 1500, 2000, UpdateSQLData.Instance.coinTimeStatus, UpdateSQLData.Instance.coinSpwanSpeed);
					getFillBarData ();
				}
			} else {
				UIManagerSplash.Instance.coinShopPanel.gameObject.SetActive (true);
				UIManagerSplash.Instance.coinShopAnimation.Play ("ChallengeIN");
				Debug.Log ("Not True");
			}
		}

		/// <summary>
		/// The coroutine is started by name, so the string must stay equal to the method
		/// ChallengeOut; the panel swap waits for the animation to end.
		/// </summary>
		public void OnBackClick() 
		{
			UIManagerSplash.Instance.btSoundPlay ();
			UIManagerSplash.Instance.upgradePowerAnimation.Play ("ChallengeOut");
			StartCoroutine ("ChallengeOut");
		}
		
		/// <summary>
		/// Opens the bomb shop over this panel without closing it or playing an exit animation.
		/// </summary>
		public void OnGetPowerClick() 
		{
			UIManagerSplash.Instance.btSoundPlay ();
			UIManagerSplash.Instance.bombShopPanel.gameObject.SetActive (true);
			UIManagerSplash.Instance.bombShopAnimation.Play ("ChallengeIN");
		}

		private IEnumerator ChallengeOut()
		{
			yield return new WaitWhile(() => UIManagerSplash.Instance.upgradePowerAnimation.IsPlaying("ChallengeOut"));
			UIManagerSplash.Instance.splashPanel.gameObject.SetActive (true);
			UIManagerSplash.Instance.upgradePowerPanel.gameObject.SetActive (false);
			// Speed -1 with time set to the clip length plays SplashIN backward from its last
			// frame.
			UIManagerSplash.Instance.splashAnimation["SplashIN"].speed = -1;
			UIManagerSplash.Instance.splashAnimation["SplashIN"].time = UIManagerSplash.Instance.splashAnimation["SplashIN"].length;
			UIManagerSplash.Instance.splashAnimation.Play ("SplashIN");
		}
}
