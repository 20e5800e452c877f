/*
 * Handles the claim button on one daily challenge row: it credits the row's coin reward and marks
 * the mission claimed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Challenge : MonoBehaviour {

	 public RawImage _detailRawImage;
	 public Text _challengeText;
	 public RawImage _challengeCompleteRawImage;
	 public Text _challengeCompleteText;

	 public RawImage _coinRawImage;

	 public RawImage _numberRawImage;
	 public Text _numberText;

	 public Text _questionMarkText;
	 public Text _claimdText;

	 /// <summary>
	 /// Mission row this entry can claim, where 0 means nothing. ChallengePanel sets it only for
	 /// completed, unclaimed rows and resets it to 0 once they are shown as Done.
	 /// </summary>
	 public int raw = 0;

	public Text getErnCoinDetail;
	public RawImage getErnCoinRaw;

	// Use this for initialization
	void Start () {



	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClaimClick()
	{
		if (raw == 0)
			return;
		
		// Called before the mission fields below are read, so they refer to this row.
		UpdateSQLData.Instance.GetMissionInfo (raw);
		UpdateSQLData.Instance.T_Coin = UpdateSQLData.Instance.T_Coin + UpdateSQLData.Instance.missionEarned;
		UpdateSQLData.Instance.UpdateGeneralInfoSplash ();


		// Writes the row back with 1 in the claimed slot, which the panel then shows as Done.
		UpdateSQLData.Instance.UpdateDailyMission(raw, UpdateSQLData.Instance.missionMsg, UpdateSQLData.Instance.missionTarget, UpdateSQLData.Instance.missionAchiveTarget, UpdateSQLData.Instance.missionIscomplete, UpdateSQLData.Instance.missionEarned, 1, UpdateSQLData.Instance.missionPowerId, UpdateSQLData.Instance.missionTypeId);

		UIManagerSplash.Instance.challengePanel.changeClaimStatus (raw);
		// Then selects the first mission with status 1 again, scanning the same 80 rows the panel
		// builds.
		for (int i = 0; i < 80; i++) 
		{
			int isComplete = int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(4,i+1));
			if(isComplete == 1)	
			{
				UpdateSQLData.Instance.GetMissionInfo (i+1);
				break;
			}
		}
	}

}
