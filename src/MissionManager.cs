/*
 * Runs a chain of numbered challenges whose data comes from UpdateSQLData. It loads the current
 * mission's target and shows a start banner. While DemonstratorManager reports DRIVING, it checks
 * progress each frame, and once the target is reached it records completion, loads the next
 * mission and starts again; missions above 80 are not run. For power ids 4 and 6 to 15 it also
 * places one object at a random spot 50 to 75 units from the player and hands it to the
 * TargetIndicator, and resetMissionObject later reactivates and moves that object. Banners are
 * animated by coroutines started by string name, which wait on each other so start and end banners
 * do not overlap.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.HighroadEngine;
public class MissionManager : MonoBehaviour
{

	/// <summary>
	/// Assigned in Start, so other scripts can only reach it after this component's Start has run.
	/// </summary>
	public static MissionManager Instance;
	public Texture[] challengeTexture;
	public Animation challengeEndAnimation, challengeStartAnimation;
	public RawImage challengeEndRawImage, challengeStartRawImage;
	public Text challengeStartText;
	public TargetIndicator TI;
	[SerializeField]
	public int missionCount, tempCount;
	[SerializeField]
	private int targetCount;
	private GameObject goPlayer;
	public GameObject[] heartShape, ballonShape, starShape, cupShape, chocolateShape, diamondShape;
	public GameObject ringShape, shieldShape, dollarShape, euroShape, poundShape;
	/// <summary>
	/// Index into challengeTexture for the end banner. startChallange sets it to the current power
	/// id minus one, so the next completion shows the finished challenge's texture.
	/// </summary>
	private int previousIndex;
	private float timer = 0.0f;
	public Text guiText1;
	private int tempRendom;
	private Vector3 tempVector3;
	public int maxMissionObject;
	private GameObject missionGameObject;
	/// <summary>
	/// Gates all per-frame checks in Update; set true by ChallangeInit for power ids 1 to 15 and
	/// false on completion, on an unknown power id, or past mission 80.
	/// </summary>
	private bool isOneTimeCall = true;
	void Start()
	{
		Instance = this;
		if (UpdateSQLData.Instance.missionID <= 80)
		{
			// ChallangeInit runs before previousIndex is assigned below, so on this first call the
			// end image takes challengeTexture[0] from the field's default of 0.
			ChallangeInit ();
			previousIndex = UpdateSQLData.Instance.missionPowerId - 1;
		}
		else
		{
			isOneTimeCall = false;
		}
	}
	/// <summary>
	/// Reloads the current mission and resets progress, then picks the banner textures from
	/// missionPowerId (start texture index = power id minus one). Power ids 4 and 6 to 15 also
	/// start GetPlayer, which leads to an object being spawned; 1, 2, 3 and 5 start only the
	/// banner.
	/// </summary>
	private void ChallangeInit()
	{
		// Clears the indicator target so it does not point at the previous challenge's object
		// until initMissionOnGround assigns a new one.
		TI.m_targetIconOffScreen = null;
		UpdateSQLData.Instance.GetMissionInfo (UpdateSQLData.Instance.missionID);
		targetCount = UpdateSQLData.Instance.missionTarget;
		missionCount = 0;
		timer = 0.0f;
		// Mission type 2 resumes from the stored achieved count; every other type starts from
		// zero. For example, an achieved count of 3 and a target of 10 show "3 / 10".
		if(UpdateSQLData.Instance.missionTypeId == 2)
		{
			tempCount = UpdateSQLData.Instance.missionAchiveTarget;
		}
		else
		{
			tempCount = 0;
		}
		switch (UpdateSQLData.Instance.missionPowerId)
		{
		case 1:
			challengeStartRawImage.texture = challengeTexture [0];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			// Coroutines here are started by string name, so renaming startChallange, GetPlayer or
			// the other coroutine methods silently stops them from running.
			StartCoroutine ("startChallange");
			isOneTimeCall = true;
			break;
		case 2:
			challengeStartRawImage.texture = challengeTexture [1];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			isOneTimeCall = true;
			break;
		case 3:
			challengeStartRawImage.texture = challengeTexture [2];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			isOneTimeCall = true;
			break;
		case 4:
			challengeStartRawImage.texture = challengeTexture [3];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			StartCoroutine ("GetPlayer");
			isOneTimeCall = true;
			break;
		case 5:
			challengeStartRawImage.texture = challengeTexture [4];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			isOneTimeCall = true;
			break;
		case 6:
			challengeStartRawImage.texture = challengeTexture [5];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			StartCoroutine ("GetPlayer");
			isOneTimeCall = true;
			break;
		case 7:
			challengeStartRawImage.texture = challengeTexture [6];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			StartCoroutine ("GetPlayer");
			isOneTimeCall = true;
			break;
		case 8:
			challengeStartRawImage.texture = challengeTexture [7];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			StartCoroutine ("GetPlayer");
			isOneTimeCall = true;
			break;
		case 9:
			challengeStartRawImage.texture = challengeTexture [8];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			StartCoroutine ("GetPlayer");
			isOneTimeCall = true;
			break;
		case 10:
			challengeStartRawImage.texture = challengeTexture [9];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			StartCoroutine ("GetPlayer");
			isOneTimeCall = true;
			break;
		case 11:
			challengeStartRawImage.texture = challengeTexture [10];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			StartCoroutine ("GetPlayer");
			isOneTimeCall = true;
			break;
		case 12:
			challengeStartRawImage.texture = challengeTexture [11];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			StartCoroutine ("GetPlayer");
			isOneTimeCall = true;
			break;
		case 13:
			challengeStartRawImage.texture = challengeTexture [12];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			StartCoroutine ("GetPlayer");
			isOneTimeCall = true;
			break;
		case 14:
			challengeStartRawImage.texture = challengeTexture [13];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			StartCoroutine ("GetPlayer");
			isOneTimeCall = true;
			break;
		case 15:
			challengeStartRawImage.texture = challengeTexture [14];
			challengeEndRawImage.texture = challengeTexture [previousIndex];
			challengeStartText.text = tempCount.ToString() + " / " + targetCount.ToString ();
			StartCoroutine ("startChallange");
			StartCoroutine ("GetPlayer");
			isOneTimeCall = true;
			break;
		// Any power id outside 1 to 15 leaves the challenge inactive, so Update never checks it.
		default:
			isOneTimeCall = false;
			break;
		}
	}
	void Update()
	{
		// Nothing is checked until the race is in the DRIVING state; the flag stops repeat
		// completion once the target is reached.
		if(isOneTimeCall && DemonstratorManager.Instance._gameState == DemonstratorManager.RunningState.DRIVING)
		{
			if (UpdateSQLData.Instance.missionID > 80)
			{
				isOneTimeCall = false;
				return;
			}
			else
			{
				// Power id 5 counts elapsed driving seconds. The timer is rounded with
				// ToString("0") and added to tempCount: with tempCount 3 and timer 4.6 the text
				// shows "5" and missionCount becomes 8. For other power ids missionCount is not
				// changed here; it is a public field.
				if (UpdateSQLData.Instance.missionPowerId == 5)
				{
					timer += Time.deltaTime;
					guiText1.text = timer.ToString ("0");
					missionCount = tempCount + int.Parse (timer.ToString ("0"));
				}
			}
			// Clearing isOneTimeCall first makes this block run once per challenge, even though
			// the end animation and coroutine take several seconds.
			if (missionCount >= targetCount)
			{
				isOneTimeCall = false;
				challengeEndAnimation.Play ("ChallengeCompleteAnimation");
				StartCoroutine ("ReturnChallenge");
				// Writes the finished mission with its target as the achieved value and 2 as the
				// fifth argument. The write below uses 1 there after the next mission's info is
				// loaded.
				UpdateSQLData.Instance.UpdateDailyMission(UpdateSQLData.Instance.missionID, UpdateSQLData.Instance.missionMsg, UpdateSQLData.Instance.missionTarget, UpdateSQLData.Instance.missionTarget, 2, UpdateSQLData.Instance.missionEarned, 0, UpdateSQLData.Instance.missionPowerId, UpdateSQLData.Instance.missionTypeId);
				// The chain stops after mission 80: there is no next challenge to read. When
				// ChallangeInit is not called, isOneTimeCall stays false and Update makes no more checks.
				if (UpdateSQLData.Instance.missionID < 80)
				{
					UpdateSQLData.Instance.GetMissionInfo (UpdateSQLData.Instance.missionID + 1);
					UpdateSQLData.Instance.UpdateDailyMission(UpdateSQLData.Instance.missionID, UpdateSQLData.Instance.missionMsg, UpdateSQLData.Instance.missionTarget, UpdateSQLData.Instance.missionAchiveTarget, 1, UpdateSQLData.Instance.missionEarned, 0, UpdateSQLData.Instance.missionPowerId, UpdateSQLData.Instance.missionTypeId);
					ChallangeInit ();
				}
			}
		}
	}

	/// <summary>
	/// Random.Range with int arguments excludes max, so (0, 20) yields 0 to 19 and (0, 3) yields 0
	/// to 2. The result is also kept in tempRendom.
	/// </summary>
	int genericRandomFunction(int min, int max)
	{
		tempRendom = Random.Range (min, max);
		return tempRendom;
	}

	/// <summary>
	/// Picks a spawn point around goPlayer from the direction code temp, at height tempY. Odd codes
	/// 1, 3 and 5 give +x and +z; 11, 13 and 15 give -x and +z; 2, 4 and 6 give -x and -z; 12, 14
	/// and 16 give +x and -z; 17 and 19 give -x only; 7 and 9 give +x only; 8 and 10 give -z only;
	/// anything else (0, 18) gives +z only. For example, temp 7 with the player at x 10 and min/max
	/// 50/75 gives x between 60 and 84, with z unchanged. goPlayer must already be set by
	/// GetPlayer.
	/// </summary>
	Vector3 genericVector3(int temp,  int min, int max, float tempY)
	{
		if (temp == 1 || temp == 3 || temp == 5)
		{
			tempVector3 = new Vector3 (goPlayer.transform.position.x + genericRandomFunction (min, max), tempY, goPlayer.transform.position.z + genericRandomFunction (min, max));
		}
		else if (temp == 11 || temp == 13 || temp == 15)
		{
			tempVector3 = new Vector3 (goPlayer.transform.position.x + genericRandomFunction (-min, -max), tempY, goPlayer.transform.position.z + genericRandomFunction (min, max));
		}
		else if (temp == 2 || temp == 4 || temp == 6)
		{
			tempVector3 = new Vector3 (goPlayer.transform.position.x + genericRandomFunction (-min, -max), tempY, goPlayer.transform.position.z + genericRandomFunction (-min, -max));
		}
		else if (temp == 12 || temp == 14 || temp == 16)
		{
			tempVector3 = new Vector3 (goPlayer.transform.position.x + genericRandomFunction (min, max), tempY, goPlayer.transform.position.z + genericRandomFunction (-min, -max));
		}
		else if (temp == 17 || temp == 19)
		{
			tempVector3 = new Vector3 (goPlayer.transform.position.x + genericRandomFunction (-min,-max), tempY, goPlayer.transform.position.z);
		}
		else if (temp == 7 || temp == 9)
		{
			tempVector3 = new Vector3 (goPlayer.transform.position.x + genericRandomFunction (min,max), tempY, goPlayer.transform.position.z);
		}
		else if (temp == 8 || temp == 10)
		{
			tempVector3 = new Vector3 (goPlayer.transform.position.x, tempY, goPlayer.transform.position.z + genericRandomFunction (-min,-max));
		}
		else
		{
			tempVector3 = new Vector3 (goPlayer.transform.position.x, tempY, goPlayer.transform.position.z + genericRandomFunction (min,max));
		}
		return tempVector3;
	}

	/// <summary>
	/// Spawns one object for the current power id at a random point 50 to 75 units from the player,
	/// 1.3 up. Shapes with variants get a random index among the first three (cups among the first
	/// two). The result becomes the indicator's target; a power id with no case here leaves the
	/// target null.
	/// </summary>
	public IEnumerator initMissionOnGround()
	{
		yield return new WaitForSeconds (0.1f);
		// maxMissionObject is only stored here; nothing in this class reads it.
		maxMissionObject = UpdateSQLData.Instance.playareaBomb;
		int temp = genericRandomFunction (0, 20);
		Vector3 tempPos = genericVector3(temp, 50, 75, 1.3f);
		missionGameObject = null;
		switch (UpdateSQLData.Instance.missionPowerId)
		{
		case 4:
			tempRendom = genericRandomFunction (0, 3);
			if (tempRendom == 3)
			{
				tempRendom = 2;
			}
			missionGameObject = Instantiate (heartShape [tempRendom], tempPos, Quaternion.identity) as GameObject;
			break;
		case 6:
			tempRendom = genericRandomFunction (0, 3);
			if (tempRendom == 3)
			{
				tempRendom = 2;
			}
			missionGameObject = Instantiate (ballonShape [tempRendom], tempPos, Quaternion.identity) as GameObject;
			break;
		case 7:
			tempRendom = genericRandomFunction (0, 3);
			if (tempRendom == 3)
			{
				tempRendom = 2;
			}
			missionGameObject = Instantiate (starShape [tempRendom], tempPos, Quaternion.identity) as GameObject;
			break;
		case 8:
			missionGameObject = Instantiate (ringShape, tempPos, Quaternion.identity) as GameObject;
			break;
		case 9:
			tempRendom = genericRandomFunction (0,2);
			if (tempRendom == 2)
			{
				tempRendom = 1;
			}
			missionGameObject = Instantiate (cupShape[tempRendom], tempPos, Quaternion.identity) as GameObject;
			break;
		case 10:
			missionGameObject = Instantiate (shieldShape, tempPos, Quaternion.identity) as GameObject;
			break;
		case 11:
			tempRendom = genericRandomFunction (0, 3);
			if (tempRendom == 3)
			{
				tempRendom = 2;
			}
			missionGameObject = Instantiate (chocolateShape[tempRendom], tempPos, Quaternion.identity) as GameObject;
			break;
		case 12:
			tempRendom = genericRandomFunction (0, 3);
			if (tempRendom == 3)
			{
				tempRendom = 2;
			}
			missionGameObject = Instantiate (diamondShape[tempRendom], tempPos, Quaternion.identity) as GameObject;
			break;
		case 13:
			missionGameObject = Instantiate (euroShape, tempPos, Quaternion.identity) as GameObject;
			break;
		case 14:
			missionGameObject = Instantiate (poundShape, tempPos, Quaternion.identity) as GameObject;
			break;
		case 15:
			missionGameObject = Instantiate (dollarShape, tempPos, Quaternion.identity) as GameObject;
			break;
		}
		TI.m_targetIconOffScreen = missionGameObject;
	}
	/// <summary>
	/// Reuses the same object rather than spawning a new one. After half a second it is reactivated
	/// and moved to a fresh random point around the player's current position.
	/// </summary>
	IEnumerator reMission(GameObject tempMissionObject)
	{
		yield return new WaitForSeconds (0.5f);
		tempMissionObject.SetActive (true);
		int temp = genericRandomFunction (0, 20);
		Vector3 tempPos = genericVector3(temp, 50, 75, 1.3f);
		tempMissionObject.transform.position = tempPos;
		StopCoroutine ("reBoom");
	}

	/// <summary>
	/// Respawns only while progress is below the target, so an object reset after the challenge is
	/// complete stays where it is.
	/// </summary>
	public void resetMissionObject(GameObject tempMissionObject)
	{
		if (missionCount < targetCount)
		{
			StartCoroutine (reMission (tempMissionObject));
		}
	}
	/// <summary>
	/// Waits one second, then takes the player from DemonstratorManager. Spawning is chained after
	/// this because genericVector3 reads goPlayer's position.
	/// </summary>
	IEnumerator GetPlayer()
	{
		yield return new WaitForSeconds (1f);
		goPlayer = DemonstratorManager.Instance.goPlayer;
		StartCoroutine ("initMissionOnGround");
	}
	/// <summary>
	/// After five seconds the OUT clip is played in reverse: speed -1 with time set to the clip's
	/// length makes it run from its last frame back to its first.
	/// </summary>
	IEnumerator ReturnChallenge()
	{
		yield return new WaitForSeconds (5f);
		challengeEndAnimation["ChallengeCompleteAnimationOUT"].speed = -1;
		challengeEndAnimation["ChallengeCompleteAnimationOUT"].time = challengeEndAnimation["ChallengeCompleteAnimationOUT"].length;
		challengeEndAnimation.Play ("ChallengeCompleteAnimationOUT");
	}
	/// <summary>
	/// If an end banner is still showing, this waits five seconds and then until the OUT clip
	/// stops, so the new start banner plays only after the end banner has closed.
	/// </summary>
	IEnumerator startChallange()
	{
		if(challengeEndAnimation.IsPlaying("ChallengeCompleteAnimation") || challengeEndAnimation.IsPlaying("ChallengeCompleteAnimationOUT"))
		{
			yield return new WaitForSeconds (5f);
		}
		yield return new WaitWhile (() => challengeEndAnimation.IsPlaying ("ChallengeCompleteAnimationOUT"));
		// Assigned only after the wait, so a completion banner that is still playing keeps the
		// texture of the challenge it belongs to.
		previousIndex = UpdateSQLData.Instance.missionPowerId - 1;
		challengeStartAnimation.Play ("ChallengeCompleteAnimation");
		StartCoroutine ("ReturnStartChallenge");
	}
	/// <summary>
	/// Closes the start banner the same way ReturnChallenge closes the end banner: five seconds
	/// later the OUT clip runs backwards from its end.
	/// </summary>
	IEnumerator ReturnStartChallenge()
	{
		yield return new WaitForSeconds (5f);
		challengeStartAnimation["ChallengeCompleteAnimationOUT"].speed = -1;
		challengeStartAnimation["ChallengeCompleteAnimationOUT"].time = challengeStartAnimation["ChallengeCompleteAnimationOUT"].length;
		challengeStartAnimation.Play ("ChallengeCompleteAnimationOUT");
	}
}
