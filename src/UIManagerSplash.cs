/*
 * Coordinates the splash scene: it exposes itself as a static instance that the panel scripts use
 * to reach each panel and its Animation, and on start it seeds and applies the sound, vibrate and
 * dollar preferences. It then chooses which panel is visible, using a one-shot PlayerPrefs flag to
 * show the combo car panel instead of the splash, and may raise the rate-us panel. After a delay
 * it passes every active daily mission to UpdateSQLData. The click sound and vibration helpers are
 * gated by the stored preferences.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManagerSplash : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start, so it is null for any caller that runs before this component's Start.
    /// </summary>
    public static UIManagerSplash Instance;
    public Animation splashAnimation;
    public SplashPanel splashPanel;
    public Animation challengeAnimation;
    public ChallengePanel challengePanel;
    public Animation vipAccessAnimation;
    public VIPAccess vipAccessPanel;
    public Animation selectCarAnimation;
    public SelectCarPanel selectCarPanel;
    public Animation upgradePowerAnimation;
    public UpgradePanel upgradePowerPanel;
    public Animation coinShopAnimation;
    public CoinShopPanel coinShopPanel;
    
    public Animation socialAnimation;
    public SocialPanel socialPanel;
    public Animation dailyRewardAnimation;
    public DailyBonusPanel dailyRewardPanel;
    public Animation getComboCarAnimation;
    public GetComboCar getComboCarPanel;
    public Animation bombShopAnimation;
    public bombPurchasePanel bombShopPanel;

    public Animation RateUsAnimation;
    public RateUsPanel rateUsPanel;

    public RawImage claimDetectionRawImage,SoundImage, VaibrateImage, DollarImage;
    public Texture SoundOnTexture, SoundOffTexture,VaibrateOnTexture, VaibrateOffTexture,DollarOnTexture, DollarOffTexture;


    // Use this for initialization
    void Start()
    {
        Instance = this;

        // Defaults must be seeded before SoundCheckEveryTime reads them; otherwise a fresh install
        // would read 0 and start with everything off.
        SoundCheckFirstTime();
        SoundCheckEveryTime();

        // A non-zero flag shows the combo car panel once: the flag is reset to 0 here, so the next
        // load opens the splash panel.
        if (PlayerPrefs.GetInt("GetPlayerComboCar") == 0)
        {
            splashPanel.gameObject.SetActive(true);
            challengePanel.gameObject.SetActive(false);
            vipAccessPanel.gameObject.SetActive(false);
            selectCarPanel.gameObject.SetActive(false);
            upgradePowerPanel.gameObject.SetActive(false);
            coinShopPanel.gameObject.SetActive(false);
            socialPanel.gameObject.SetActive(false);
            getComboCarPanel.gameObject.SetActive(false);
            bombShopPanel.gameObject.SetActive(false);
        }
        else
        {
            splashPanel.gameObject.SetActive(false);
            challengePanel.gameObject.SetActive(false);
            vipAccessPanel.gameObject.SetActive(false);
            selectCarPanel.gameObject.SetActive(false);
            upgradePowerPanel.gameObject.SetActive(false);
            coinShopPanel.gameObject.SetActive(false);
            socialPanel.gameObject.SetActive(false);
            bombShopPanel.gameObject.SetActive(false);
            getComboCarPanel.gameObject.SetActive(true);
            PlayerPrefs.SetInt("GetPlayerComboCar", 0);
            GoogleMobileAdsDemoScript.Instance.Show_I();
        }

        // The rate-us panel appears on every load until the Rated key holds a non-zero value.
        if (PlayerPrefs.GetInt("Rated") == 0)
        {
            rateUsPanel.gameObject.SetActive(true);
            RateUsAnimation.Play("ChallengeIN");
        }

        StartCoroutine("GetMission");
    }

    /// <summary>
    /// Runs once per install: the marker key reads 0 while unset and becomes 123, so later starts
    /// keep the player's own choices.
    /// </summary>
    void SoundCheckFirstTime()
    {
        if (PlayerPrefs.GetInt("CarAndCopsOneTime") == 0)
        {
            PlayerPrefs.SetInt("CarAndCopsSound", 1);
            PlayerPrefs.SetInt("CarAndCopsVaibrate", 1);
            PlayerPrefs.SetInt("CarAndCopsDollar", 1);
            PlayerPrefs.SetInt("CarAndCopsOneTime", 123);
        }
    }

    void SoundCheckEveryTime()
    {

        // Same mapping as the SplashPanel toggles: 1 means on, anything else means off.
        if (PlayerPrefs.GetInt("CarAndCopsSound") == 1)
        {
            SoundImage.texture = SoundOnTexture;
            BGSound.Instance.bgPlay();
            BGSound.Instance.paStop();
        }
        else
        {
            BGSound.Instance.bgStop();
            SoundImage.texture = SoundOffTexture;
        }

        if (PlayerPrefs.GetInt("CarAndCopsVaibrate") == 1)
        {
            VaibrateImage.texture = VaibrateOnTexture;
        }
        else
        {
            VaibrateImage.texture = VaibrateOffTexture;
        }

        if (PlayerPrefs.GetInt("CarAndCopsDollar") == 1)
        {
            DollarImage.texture = DollarOnTexture;
        }
        else
        {
            DollarImage.texture = DollarOffTexture;
        }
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
    /// <summary>
    /// After one second, each row from 1 to 80 whose column 4 equals 1 is passed to GetMissionInfo;
    /// every matching row is passed, not just the first.
    /// </summary>
    IEnumerator GetMission()
    {
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < 80; i++)
        {
            if ((int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(4, i + 1))) == 1)
            {
                UpdateSQLData.Instance.GetMissionInfo(i + 1);
            }
        }
    } 
    
    /// <summary>
    /// Same claim check as SplashPanel.GetMissionClaim, but over rows 1 to 40 and against this
    /// component's own marker image.
    /// </summary>
    IEnumerator GetMissionClaim()
    {
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < 40; i++) 
        {
            if((int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(4, i + 1))) == 2 && (int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(6, i + 1)) == 0))
            {
                claimDetectionRawImage.gameObject.SetActive(true);
                break;
            }
            else
            {
                claimDetectionRawImage.gameObject.SetActive(false);
            }
        }
    }
}
