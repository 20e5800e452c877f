/*
 * Builds 80 daily challenge rows from the mission table, handles claim updates and returns to the
 * splash screen with an animation. Start creates each row from the "Challenge1" resource and
 * styles it by status column 4: 0 is black with its text hidden, 1 is orange with progress, and 2
 * is blue with a claim state. A row's Challenge component calls changeClaimStatus after saving a
 * claim. OnBackClick plays the exit clip, and a coroutine swaps panels once the clip ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ChallengePanel : MonoBehaviour {

	public Text coinText;
	public Transform[] Challenges;
	public Transform challengeParent;


	/// <summary>
	/// Index i holds row i+1, which changeClaimStatus relies on when it looks up raw-1.
	/// </summary>
	public List<Challenge> challengeList = new List<Challenge>();

	public Texture _detailTextureOrange;
	public Texture _challengeCopmTextureOrange;
	public Texture _detailTextureBlue;
	public Texture _challengeCopmTextureBlue;
	public Texture _detailTextureBlack;

	public Texture _numberTextureOrange;
	public Texture _numberTextureBlue;
	public Texture _numberTextureBlack;

	public Texture _getEarnCoinOrange;
	public Texture _getEarnCoinBlue;

	// Use this for initialization
	void Start () {
	
		for (int i = 0; i < 80; i++) 
		{
			// The prefab must exist under a Resources folder with this name, or there is nothing
			// to instantiate.
			GameObject tempPrefab = (GameObject)Instantiate (Resources.Load ("Challenge1"));
			tempPrefab.name = "Challenge" + (i + 1);
			tempPrefab.transform.parent = challengeParent;
			// Scale is reset to 1 and local z to 0 after reparenting, while local x and y are
			// kept.
			tempPrefab.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
			tempPrefab.GetComponent<RectTransform> ().localPosition = new Vector3 (tempPrefab.GetComponent<RectTransform> ().localPosition.x, tempPrefab.GetComponent<RectTransform> ().localPosition.y, 0);
			challengeList.Add (tempPrefab.GetComponent<Challenge> ());

			challengeList [i]._numberText.text = "" + (i+1);

			// Each column value goes through int.Parse, so a non-numeric entry throws and building
			// stops there. A status other than 0, 1 or 2 leaves the prefab's default look.
			if(int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(4,(i +1))) == 0)
			{
				challengeList [i]._detailRawImage.texture = _detailTextureBlack;
				
				challengeList [i]._challengeText.gameObject.SetActive (false);
				challengeList [i]._challengeCompleteRawImage.gameObject.SetActive (false);
				challengeList [i]._claimdText.gameObject.SetActive (false);
				
				challengeList [i]._numberRawImage.texture = _numberTextureBlack;

				
			}
			else if(int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(4,(i +1))) == 2)
			{
				challengeList [i]._detailRawImage.texture = _detailTextureBlue;
				challengeList [i]._challengeCompleteRawImage.texture = _challengeCopmTextureBlue;

				challengeList [i]._challengeText.text = ExistingDBScript.Instance.Get_Daily_Mission_Info(1,(i +1));
				challengeList [i]._challengeText.color = Color.white;
				// Column 6 is the claimed flag. A value of 1 shows Done. Any other value shows
				// Claim and sets the row's raw so its button can claim it.
				if(int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(6,(i +1))) == 1)
				{
					challengeList [i]._claimdText.text = "Done";
				}
				else
				{
					challengeList [i]._claimdText.text = "Claim";
					challengeList [i].raw = i+1;
				}

				// Progress is column 3 over column 2, for example "3/10".
				challengeList [i]._challengeCompleteText.text = ExistingDBScript.Instance.Get_Daily_Mission_Info(3,(i +1)) + "/" + ExistingDBScript.Instance.Get_Daily_Mission_Info(2,(i +1));

				challengeList [i]._questionMarkText.gameObject.SetActive (false);

				challengeList [i]._numberRawImage.texture = _numberTextureBlue;

				challengeList [i].getErnCoinDetail.text = ExistingDBScript.Instance.Get_Daily_Mission_Info(5,(i +1));
				challengeList [i].getErnCoinRaw.texture = _getEarnCoinBlue;

			}
			else if(int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(4,(i +1))) == 1)
			{
				challengeList [i]._detailRawImage.texture = _detailTextureOrange;
				challengeList [i]._challengeCompleteRawImage.texture = _challengeCopmTextureOrange;

				challengeList [i]._challengeText.text = ExistingDBScript.Instance.Get_Daily_Mission_Info(1,(i +1));
				challengeList [i]._challengeCompleteText.text = ExistingDBScript.Instance.Get_Daily_Mission_Info(3,(i +1)) + "/" + ExistingDBScript.Instance.Get_Daily_Mission_Info(2,(i +1));


				challengeList [i].getErnCoinDetail.text = ExistingDBScript.Instance.Get_Daily_Mission_Info(5,(i +1));
				challengeList [i].getErnCoinRaw.texture = _getEarnCoinOrange;

				challengeList [i]._questionMarkText.gameObject.SetActive (false);
				challengeList [i]._claimdText.gameObject.SetActive (false);

				challengeList [i]._numberRawImage.texture = _numberTextureOrange;

				// Runs for every row with status 1, so if several exist, the last one is what
				// stays loaded.
				UpdateSQLData.Instance.GetMissionInfo (i+1);
			}

		}


	}

	void OnEnable()
	{
		// Refreshes the coin count each time the panel is shown, picking up any change to T_Coin
		// made while it was hidden.
		coinText.text = UpdateSQLData.Instance.T_Coin.ToString ();
	}


public void changeClaimStatus(int raw)
	{
		GoogleMobileAdsDemoScript.Instance.LogEvent ("Clicked", "Button Clicked", "Claim"+raw+" _Button_Click", 1);
		UIManagerSplash.Instance.btSoundPlay ();
		// Updates the row only when the database reports it claimed. Setting raw back to 0 makes
		// later clicks on that row return early.
		if(int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(6,raw)) == 1)
		{
			challengeList[raw-1]._claimdText.text = "Done";
			challengeList [raw - 1].raw = 0;
            coinText.text = UpdateSQLData.Instance.T_Coin.ToString();
        }
	}

	public void OnBackClick()
	{
		UIManagerSplash.Instance.btSoundPlay ();
		UIManagerSplash.Instance.challengeAnimation.Play ("ChallengeOut");
		StartCoroutine ("ChallengeOut");
	}

	private IEnumerator ChallengeOut()
	{
		// Waits for the exit clip to finish so the panel stays visible while it plays.
		yield return new WaitWhile (() => UIManagerSplash.Instance.challengeAnimation.IsPlaying ("ChallengeOut"));
		UIManagerSplash.Instance.splashPanel.gameObject.SetActive (true);
		UIManagerSplash.Instance.challengePanel.gameObject.SetActive (false);
		
		// A speed of -1 with time set to the clip's length plays the splash entry animation
		// backwards from its last frame.
		UIManagerSplash.Instance.splashAnimation ["SplashIN"].speed = -1;
		UIManagerSplash.Instance.splashAnimation ["SplashIN"].time = UIManagerSplash.Instance.splashAnimation ["SplashIN"].length;
		UIManagerSplash.Instance.splashAnimation.Play ("SplashIN");
	}
}
