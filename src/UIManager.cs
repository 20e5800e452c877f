/*
 * Drives the in-game HUD. It shows the coin, experience, missile and bomb counts, and hands
 * missile and bomb changes and earned coins to UpdateSQLData, which saves them. Start registers
 * the shared Instance, applies the sound and heart settings from PlayerPrefs, and picks a random
 * texture for planMat. It also starts a timed chain: CameraClick, then Photo after 15 seconds,
 * then GetPhoto one second later, which captures the screen and shows it in captureImg. Coin and
 * experience updates also feed MissionManager's mission count.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start; UpdateSQLData reads and writes the counts and labels through it.
    /// </summary>
    public static UIManager Instance;

    public Text _coinText;
    /// <summary>
    /// Coins gathered in this session; UpdateSQLData adds it to the stored total when saving.
    /// </summary>
    public int coinINT;
    public Text _expText;
    public float expINT;

    public Text _missileCountText,_boomCountText;
    public int missileLunchCount,boomLunchCount;

    public GameOverPanel _gameOverPanel;
    public PlayAreaPanel _playAreaPanel;
    /// <summary>
    /// Source for mission progress; updateEXPMission rounds it and adds it to
    /// MissionManager.tempCount.
    /// </summary>
    public float expINTMission;

    public Texture[] Planner;
    public Material planMat;
    private int tempPlan;

    //Share Raw
    public string fileName;
    public Texture2D shareTexture;
    public RawImage captureImg;

    public GameObject GoTumb, GoRing;

    public void callBack()
    {
        // GetInt returns 0 for a key that was never set, so the hints show on the first run only;
        // the stored nonzero value keeps them hidden afterwards.
        if (PlayerPrefs.GetInt("OneTimeTutorial") == 0)
        {
            GoTumb.SetActive(true);
            GoRing.SetActive(true);
            PlayerPrefs.SetInt("OneTimeTutorial", 123456);
        }

    }
    public void PlannerChangeClick()
    {

        // Random.Range with int arguments excludes the upper bound, so the index is 0 to 5 and
        // Planner needs at least six textures.
        tempPlan = Random.Range(0, 6);
        if (tempPlan == 6)
        {
            tempPlan = Random.Range(1, 5);
        }
        planMat.mainTexture = Planner[tempPlan];
    }


    void Start()
    {
        Instance = this;
        Invoke("callBack", 2f);
        // Background music is stopped in both branches; paPlay runs only when the sound setting is
        // 1.
        if (PlayerPrefs.GetInt("CarAndCopsSound") == 1)
        {
            BGSound.Instance.bgStop();
            BGSound.Instance.paPlay();
        }
        else
        {
            BGSound.Instance.bgStop();
        }

        // A stored HeartLife of 4 raises the collision allowance to 4 and shows the fourth heart;
        // any other value keeps the limit at 3.
        if (PlayerPrefs.GetInt("HeartLife") == 4)
        {
            MoreMountains.HighroadEngine.SolidObstacleParticlesEmitter.collisinAICount = 4;
            Instance._playAreaPanel.heartt4.gameObject.SetActive(true);
        }
        else
        {
            MoreMountains.HighroadEngine.SolidObstacleParticlesEmitter.collisinAICount = 3;
        }
        _gameOverPanel.gameObject.SetActive(false);
        PlannerChangeClick();
        CameraClick();
    }
    private void OnEnable()
    {
        // Runs each time the object is enabled, copying the cached totals from UpdateSQLData so
        // the labels match the stored counts.
        boomLunchCount = UpdateSQLData.Instance.T_Bomb;
        missileLunchCount = UpdateSQLData.Instance.T_Missile;
        _missileCountText.text = missileLunchCount.ToString();
        _boomCountText.text = boomLunchCount.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void CameraClick()
    {
        fileName = "MaroScreenshot";
        Invoke("Photo", 15f);

    }

    public void Photo()
    {
        // The capture is written at the end of the frame, not at once, which is why GetPhoto is
        // scheduled a second later.
        ScreenCapture.CaptureScreenshot(fileName);
        Invoke("GetPhoto", 1f);
    }


    public void GetPhoto()
    {
        string filePath = Application.persistentDataPath + "/" + fileName;
        byte[] fileData = System.IO.File.ReadAllBytes(filePath);

        // LoadImage resizes the texture to the decoded image, so 73 by 73 is only a starting size.
        Texture2D tex = new Texture2D(73, 73, TextureFormat.RGB24, false);
        tex.Apply();
        tex.LoadImage(fileData);
        shareTexture = tex;
        captureImg.texture = tex;
    }


    public void updateCoin()
    {
        coinINT = coinINT + 1;
        _coinText.text = coinINT.ToString();
        // For a coin mission (missionPowerId 3), progress is the mission's base count plus this
        // session's coins: tempCount 10 and coinINT 4 give 14.
        if (UpdateSQLData.Instance.missionPowerId == 3)
        {
            MissionManager.Instance.missionCount = MissionManager.Instance.tempCount + coinINT;

        }

    }
    public void updateEXP()
    {
        _expText.text = expINT.ToString("0");
        // Matching uses the rounded text, so 504.6 counts as 505; a value that steps over 505,
        // 1005 or 1505 without rounding to it does not set IsIntiate.
        if (expINT.ToString("0") == "505")
        {
            MoreMountains.HighroadEngine.DemonstratorManager.Instance.IsIntiate = true;
        }
        else if (expINT.ToString("0") == "1005")
        {
            MoreMountains.HighroadEngine.DemonstratorManager.Instance.IsIntiate = true;
        }
        else if (expINT.ToString("0") == "1505")
        {
            MoreMountains.HighroadEngine.DemonstratorManager.Instance.IsIntiate = true;
        }

    }
    public void updateEXPMission()
    {
        // Rounds to text and parses that text, so 12.7 adds 13 to tempCount.
        MissionManager.Instance.missionCount = MissionManager.Instance.tempCount + int.Parse(expINTMission.ToString("0"));
    }
    public void updateMissile(int i)
    {
        // An argument of 1 adds one; any other value removes one.
        if (i == 1)
        {
            missileLunchCount = missileLunchCount + 1;
            _missileCountText.text = missileLunchCount.ToString();
        }
        else
        {
            missileLunchCount = missileLunchCount - 1;
            _missileCountText.text = missileLunchCount.ToString();
        }
        // Saving through UpdateGeneralInfo also stores the current coins and experience.
        UpdateSQLData.Instance.T_Missile = missileLunchCount;
        UpdateSQLData.Instance.UpdateGeneralInfo();
    }
    public void updateBoom(int i)
    {
        if (i == 1)
        {
            boomLunchCount = boomLunchCount + 1;
            _boomCountText.text = boomLunchCount.ToString();
        }
        else
        {
            boomLunchCount = boomLunchCount - 1;
            _boomCountText.text = boomLunchCount.ToString();
        }
        UpdateSQLData.Instance.T_Bomb = boomLunchCount;
        UpdateSQLData.Instance.UpdateGeneralInfo();
    }


    public void btSoundPlay()
    {
        if (PlayerPrefs.GetInt("CarAndCopsSound") == 1)
        {
            BGSound.Instance.BTEffect();
        }
    }

    public void btVibratePlay()
    {
        if (PlayerPrefs.GetInt("CarAndCopsVaibrate") == 1)
        {
            Handheld.Vibrate();
        }
    }
}
