/*
 * Caches one player's saved data from ExistingDBScript in public fields and writes it back through
 * ExistingDBScript update calls. Start registers the shared Instance and loads the general, power
 * fill-bar and play-area values. Power statuses, prices and mission data load only when their Get
 * methods are called; until then they stay 0 or null. Each read gets text from ExistingDBScript
 * and converts it with int.Parse, so a null or non-numeric value throws. UIManager changes
 * T_Missile and T_Bomb and then calls UpdateGeneralInfo, which saves them together with the
 * session's coins and experience.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpdateSQLData : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start; UIManager reads and writes the counts through it.
    /// </summary>
    public static UpdateSQLData Instance;
    [Header("------------Get Value From Database General------------")]
    public int ID;
    /// <summary>
    /// Values as loaded; T_Missile and T_Bomb also change during play through UIManager.
    /// </summary>
    public int T_Coin, Exp_Point, T_Missile, T_Bomb, T_Magnet, T_Bhavander;

    [Header("------------Get Value From Database Update_Power------------")]
    public int maxMagnetOnGround;
    public int maxBombOnGround, maxMissileOnGround, maxBhavanderOnGround;
    public int increaseMagnetTime, increaseBhavanderTime, coinSpwanSpeed;

    [Header("------------Get Value From Database Update_Power Status------------")]
    public int magnetStatus;
    public int bombStatus, missileStatus, bhavanderStatus;
    public int magnetTimeStatus, bhavanderTimeStatus, coinTimeStatus;

    [Header("------------Get Value From Database Update_Power Price------------")]
    public int magnetCurrentPrice;
    public int bombCurrentPrice, missileCurrentPrice, bhavanderCurrentPrice;
    public int magnetTimePrice, bhavanderTimePrice, coinTimePrice;

    [Header("------------Get Value From Database Playarea Info------------")]
    public int playareaID;
    public int playareaCar, playareaMagnet, playareaBomb, playareaMissile, playareaMaelstrom;
    public int playareaMagnetTime, playareaMaelstromTime, playareaCoinspeed;

    [Header("------------Get Value From Database Mission Info------------")]
    public int missionID;
    public string missionMsg;
    public int missionTarget, missionAchiveTarget, missionIscomplete, missionEarned, missionIsClaim;
    public int missionPowerId, missionTypeId;

    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        GetGeneralInfo();
        Get_Update_Power_FillBar_Value();
        GetPlayAreaInfo();
        
    }

    public void GetGeneralInfo()
    {
        // The first argument selects the value, 0 to 6, and the second stays 1 for every general
        // value.
        ID = int.Parse(ExistingDBScript.Instance.GetUserInfo(0, 1));
        T_Coin = int.Parse(ExistingDBScript.Instance.GetUserInfo(1, 1));
        Exp_Point = int.Parse(ExistingDBScript.Instance.GetUserInfo(2, 1));
        T_Missile = int.Parse(ExistingDBScript.Instance.GetUserInfo(3, 1));
        T_Bomb = int.Parse(ExistingDBScript.Instance.GetUserInfo(4, 1));
        T_Magnet = int.Parse(ExistingDBScript.Instance.GetUserInfo(5, 1));
        T_Bhavander = int.Parse(ExistingDBScript.Instance.GetUserInfo(6, 1));
    }

    /// <summary>
    /// This is a coroutine, so it must be started with StartCoroutine. After a 0.2 second wait it
    /// copies the cached missile and bomb totals into UIManager's fields and labels.
    /// </summary>
    public IEnumerator UpdateScreenData()
    {
        yield return new WaitForSeconds(0.2f);
        UIManager.Instance.missileLunchCount = T_Missile;
        UIManager.Instance._missileCountText.text = T_Missile.ToString();
        UIManager.Instance.boomLunchCount = T_Bomb;
        UIManager.Instance._boomCountText.text = T_Bomb.ToString();
    }

    public void UpdateGeneralInfo()
    {
        // Stored experience only grows. With Exp_Point 300 and expINT 412.8 it becomes 412,
        // because the cast truncates; a lower expINT leaves 300.
        if (UIManager.Instance.expINT >= Exp_Point)
        {
            Exp_Point = (int)UIManager.Instance.expINT;

        }
        // T_Coin itself is not changed. The saved total is the loaded base plus this session's
        // coins, so T_Coin 100 and coinINT 7 save 107.
        ExistingDBScript.Instance.UpdateUserData(ID, T_Coin + UIManager.Instance.coinINT, Exp_Point, T_Missile, T_Bomb, T_Magnet, T_Bhavander);


    }

    public void Get_Update_Power_FillBar_Value()
    {
        // A first argument of 9 reads the fill-bar values. The second argument picks the entry, 1
        // to 7, in the same order as the status and price reads.
        maxMagnetOnGround = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(9, 1));
        maxBombOnGround = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(9, 2));
        maxMissileOnGround = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(9, 3));
        maxBhavanderOnGround = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(9, 4));
        increaseMagnetTime = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(9, 5));
        increaseBhavanderTime = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(9, 6));
        coinSpwanSpeed = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(9, 7));
    }

    public void Get_Update_Power_Status_Value()
    {
        // Statuses are read first because each price lookup below uses one as an offset.
        magnetStatus = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(8, 1));
        bombStatus = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(8, 2));
        missileStatus = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(8, 3));
        bhavanderStatus = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(8, 4));
        magnetTimeStatus = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(8, 5));
        bhavanderTimeStatus = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(8, 6));
        coinTimeStatus = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(8, 7));
        // The price's first argument is the status plus 2, so magnetStatus 3 reads with 5;
        // coinTimePrice uses plus 1 instead.
        magnetCurrentPrice = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(magnetStatus + 2, 1));
        bombCurrentPrice = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(bombStatus + 2, 2));
        missileCurrentPrice = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(missileStatus + 2, 3));
        bhavanderCurrentPrice = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(bhavanderStatus + 2, 4));
        magnetTimePrice = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(magnetTimeStatus + 2, 5));
        bhavanderTimePrice = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(bhavanderTimeStatus + 2, 6));
        coinTimePrice = int.Parse(ExistingDBScript.Instance.GetUpdate_Power_Price(coinTimeStatus + 1, 7));
    }

    public void UpdateGeneralInfoSplash()
    {
        // Unlike UpdateGeneralInfo, this saves the cached fields as they are, without UIManager's
        // coins or experience, and does not touch UIManager.
        ExistingDBScript.Instance.UpdateUserData(ID, T_Coin, Exp_Point, T_Missile, T_Bomb, T_Magnet, T_Bhavander);
    }

    public void GetPlayAreaInfo()
    {
        // Reads with first argument 0 to 8 and second argument 1, in the same order that
        // Update_PlayArea_Info writes the fields back.
        playareaID = int.Parse(ExistingDBScript.Instance.Get_Playarea_Info(0, 1));
        playareaCar = int.Parse(ExistingDBScript.Instance.Get_Playarea_Info(1, 1));
        playareaMagnet = int.Parse(ExistingDBScript.Instance.Get_Playarea_Info(2, 1));
        playareaBomb = int.Parse(ExistingDBScript.Instance.Get_Playarea_Info(3, 1));
        playareaMissile = int.Parse(ExistingDBScript.Instance.Get_Playarea_Info(4, 1));
        playareaMaelstrom = int.Parse(ExistingDBScript.Instance.Get_Playarea_Info(5, 1));
        playareaMagnetTime = int.Parse(ExistingDBScript.Instance.Get_Playarea_Info(6, 1));
        playareaMaelstromTime = int.Parse(ExistingDBScript.Instance.Get_Playarea_Info(7, 1));
        playareaCoinspeed = int.Parse(ExistingDBScript.Instance.Get_Playarea_Info(8, 1));
    }

    public void Update_PlayArea_Info()
    {
        // Saves the cached play-area fields, so set the fields before calling it.
        ExistingDBScript.Instance.Update_Playarea_Info(playareaID, playareaCar, playareaMagnet, playareaBomb, playareaMissile, playareaMaelstrom, playareaMagnetTime, playareaMaelstromTime, playareaCoinspeed);
    }

    /// <summary>
    /// raw is the second argument of every lookup and selects which mission entry fills the fields.
    /// </summary>
    public void GetMissionInfo(int raw)
    {
        missionID = int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(0, raw));
        // The message is kept as text; every other mission value goes through int.Parse.
        missionMsg = ExistingDBScript.Instance.Get_Daily_Mission_Info(1, raw);
        missionTarget = int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(2, raw));
        missionAchiveTarget = int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(3, raw));
        missionIscomplete = int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(4, raw));
        missionEarned = int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(5, raw));
        missionIsClaim = int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(6, raw));
        // UIManager.updateCoin treats missionPowerId 3 as a coin mission.
        missionPowerId = int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(7, raw));
        missionTypeId = int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(8, raw));
    }

    public void UpdateDailyMission(int mID, string mMsg, int mTarget, int mAchiveTarget, int mIsComplete, int mEarned, int mIsClaim, int mPowerId, int mTypeId)
    {
        // Passes the arguments straight through without updating the cached mission fields, so
        // call GetMissionInfo again to see the saved values.
        ExistingDBScript.Instance.Update_Daily_Mission_Info(mID, mMsg, mTarget, mAchiveTarget, mIsComplete, mEarned, mIsClaim, mPowerId, mTypeId);
    }

}
