/*
 * Drives the main splash menu: its buttons log an analytics event, play the click sound, and then
 * either toggle a setting stored in PlayerPrefs or hand off to another panel. Leaving for another
 * panel is a chain of animations. If the settings drop-down is open, it is first played closed in
 * reverse, then the splash out-clip plays, and a coroutine started by name waits for that clip to
 * end before it swaps the active panel through the shared UIManagerSplash instance. On start it
 * initialises billing and shows a banner after a delay, and each time it is enabled it rescans
 * mission rows to decide whether the claim marker is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashPanel : MonoBehaviour
{

    /// <summary>
    /// Settings drop-down container; it is activated when the settings button opens it and
    /// deactivated only after the close clip has finished.
    /// </summary>
    public GameObject soundMenuObject;
    /// <summary>
    /// Toggle icons whose texture mirrors the matching PlayerPrefs flag: the On texture for 1, the
    /// Off texture for anything else.
    /// </summary>
    public RawImage SoundImage, VaibrateImage, DollarImage;
    public Texture SoundOnTexture, SoundOffTexture;
    public Texture VaibrateOnTexture, VaibrateOffTexture;
    public Texture DollarOnTexture, DollarOffTexture;
    /// <summary>
    /// Marker that GetMissionClaim shows when it finds a mission waiting to be claimed.
    /// </summary>
    public RawImage claimDetectionRawImage;
    /// <summary>
    /// Its x scale is read as the open state of the settings drop-down: at 0.8 or more the
    /// drop-down counts as open and is closed before navigating away.
    /// </summary>
    public RawImage SettingBackground;
    /// <summary>
    /// Open/closed flag that only OnSettingClick reads to choose between opening and closing; it
    /// starts true, so the first settings click opens the menu, and every close path sets it back
    /// to true.
    /// </summary>
    bool IsSettingClose = true;


    // Use this for initialization
    void Start()
    {
        // Billing is initialised here so that OnNoAdClick can start a purchase later.
        GameBillingManagerExample.init();

        // Started by name, so the string must match the coroutine method name below.
        StartCoroutine("adCall");

    }

    void OnEnable()
    {
        // Runs on every enable, so returning from another panel refreshes the claim marker.
        StartCoroutine("GetMissionClaim");
    }

    /// <summary>
    /// Closes the settings drop-down in place without navigating, using the same reverse-play
    /// sequence as the click handlers.
    /// </summary>
    void settingCloseAnimation()
    {
        if (SettingBackground.rectTransform.localScale.x >= 0.8f)
        {  
            Debug.Log(SettingBackground.rectTransform.localScale.x);
            // Speed -1 with time set to the clip's length plays SettingClose backwards, from its
            // last frame to its first.
            UIManagerSplash.Instance.splashAnimation["SettingClose"].speed = -1f;
            UIManagerSplash.Instance.splashAnimation["SettingClose"].time = UIManagerSplash.Instance.splashAnimation["SettingClose"].length;
            UIManagerSplash.Instance.splashAnimation.Play("SettingClose");
            IsSettingClose = true;
        }
    }


    /// <summary>
    /// When settings are open, the analytics event, click sound and splash-out clip are deferred to
    /// firstSettingClose so they follow the close clip; otherwise they happen at once. The
    /// challenge, VIP, car select and upgrade handlers follow the same pattern with their own
    /// routine and event names.
    /// </summary>
    public void OnSocialClick()
    {
        if (SettingBackground.rectTransform.localScale.x >= 0.8f)
        {
            UIManagerSplash.Instance.splashAnimation["SettingClose"].speed = -1f;
            UIManagerSplash.Instance.splashAnimation["SettingClose"].time = UIManagerSplash.Instance.splashAnimation["SettingClose"].length;
            UIManagerSplash.Instance.splashAnimation.Play("SettingClose");
            IsSettingClose = true;
            // The routine name passed here is later started by string, so it must match a
            // coroutine method on this class.
            StartCoroutine(firstSettingClose("SplashOUT", "SocialInPlay", "Share_Button_Click"));
        }
        else
        {
            GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "Share_Button_Click", 1);
            UIManagerSplash.Instance.btSoundPlay();
            UIManagerSplash.Instance.splashAnimation.Play("SplashOUT");
            StartCoroutine("SocialInPlay");
        }
    }
    public void OnNoAdClick()
    {
        GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "Noad_Button_Click", 1);
        UIManagerSplash.Instance.btSoundPlay();
        // Starts a purchase for the given product id through the billing helper initialised in
        // Start.
        GameBillingManagerExample.purchase("com.zenvono.carandcopsremoveads");
    }
    public void OnSoundClick()
    {
        GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "Sound_Button_Click", 1);
        UIManagerSplash.Instance.btSoundPlay();
        // GetInt returns 0 for a missing key, so any value other than 1 counts as off and a click
        // turns it on. The sound toggle also starts or stops the background music, while the
        // vibrate and dollar toggles only change the stored flag and the icon.
        if (PlayerPrefs.GetInt("CarAndCopsSound") == 1)
        {
            PlayerPrefs.SetInt("CarAndCopsSound", 0);
            SoundImage.texture = SoundOffTexture;
            BGSound.Instance.bgStop();
        }
        else
        {
            PlayerPrefs.SetInt("CarAndCopsSound", 1);
            SoundImage.texture = SoundOnTexture;
            BGSound.Instance.bgPlay();
        }
    }
    public void OnVaibrateClick()
    {
        GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "Vaibrate_Button_Click", 1);
        UIManagerSplash.Instance.btSoundPlay();
        if (PlayerPrefs.GetInt("CarAndCopsVaibrate") == 1)
        {
            PlayerPrefs.SetInt("CarAndCopsVaibrate", 0);
            VaibrateImage.texture = VaibrateOffTexture;
        }
        else
        {
            PlayerPrefs.SetInt("CarAndCopsVaibrate", 1);
            VaibrateImage.texture = VaibrateOnTexture;
        }
    }
    public void OnDollarClick()
    {
        GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "Dollar_Button_Click", 1);
        UIManagerSplash.Instance.btSoundPlay();
        if (PlayerPrefs.GetInt("CarAndCopsDollar") == 1)
        {
            PlayerPrefs.SetInt("CarAndCopsDollar", 0);
            DollarImage.texture = DollarOffTexture;
        }
        else
        {
            PlayerPrefs.SetInt("CarAndCopsDollar", 1);
            DollarImage.texture = DollarOnTexture;
        }
    }
    public void OnChallengeClick()
    {
        if (SettingBackground.rectTransform.localScale.x >= 0.8f)
        {
            UIManagerSplash.Instance.splashAnimation["SettingClose"].speed = -1f;
            UIManagerSplash.Instance.splashAnimation["SettingClose"].time = UIManagerSplash.Instance.splashAnimation["SettingClose"].length;
            UIManagerSplash.Instance.splashAnimation.Play("SettingClose");
            IsSettingClose = true;
            StartCoroutine(firstSettingClose("SplashOUT", "ChallengeInPlay", "Challenge_Button_Click"));
        }
        else
        {
            GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "Challenge_Button_Click", 1);
            UIManagerSplash.Instance.btSoundPlay();
            UIManagerSplash.Instance.splashAnimation.Play("SplashOUT");
            StartCoroutine("ChallengeInPlay");
        }
    }
    public void OnVIPAccessClick()
    {
        if (SettingBackground.rectTransform.localScale.x >= 0.8f)
        {
            UIManagerSplash.Instance.splashAnimation["SettingClose"].speed = -1f;
            UIManagerSplash.Instance.splashAnimation["SettingClose"].time = UIManagerSplash.Instance.splashAnimation["SettingClose"].length;
            UIManagerSplash.Instance.splashAnimation.Play("SettingClose");
            IsSettingClose = true;
            StartCoroutine(firstSettingClose("SplashOUT", "VIPAccessInPlay", "VIP_Button_Click"));
        }
        else
        {
            GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "VIP_Button_Click", 1);
            UIManagerSplash.Instance.btSoundPlay();
            UIManagerSplash.Instance.splashAnimation.Play("SplashOUT");
            StartCoroutine("VIPAccessInPlay");
        }
    }
    public void OnSelectCarClick()
    {
        if (SettingBackground.rectTransform.localScale.x >= 0.8f)
        {
            UIManagerSplash.Instance.splashAnimation["SettingClose"].speed = -1f;
            UIManagerSplash.Instance.splashAnimation["SettingClose"].time = UIManagerSplash.Instance.splashAnimation["SettingClose"].length;
            UIManagerSplash.Instance.splashAnimation.Play("SettingClose");
            IsSettingClose = true;
            StartCoroutine(firstSettingClose("SplashOUT", "selectCarInPlay", "CarSelect_Button_Click"));
        }
        else
        {
            GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "CarSelect_Button_Click", 1);
            UIManagerSplash.Instance.btSoundPlay();
            UIManagerSplash.Instance.splashAnimation.Play("SplashOUT");
            StartCoroutine("selectCarInPlay");
        }
    }
    public void OnUpgradePowerClick()
    {
        if (SettingBackground.rectTransform.localScale.x >= 0.8f)
        {
            UIManagerSplash.Instance.splashAnimation["SettingClose"].speed = -1f;
            UIManagerSplash.Instance.splashAnimation["SettingClose"].time = UIManagerSplash.Instance.splashAnimation["SettingClose"].length;
            UIManagerSplash.Instance.splashAnimation.Play("SettingClose");
            IsSettingClose = true;
            StartCoroutine(firstSettingClose("SplashOUT", "upgradPowerInPlay", "UpgradePower_Button_Click"));
        }
        else
        {
            GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "UpgradePower_Button_Click", 1);
            UIManagerSplash.Instance.btSoundPlay();
            UIManagerSplash.Instance.splashAnimation.Play("SplashOUT");
            StartCoroutine("upgradPowerInPlay");
        }
    }
    public void OnSettingClick()
    {
        GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "Setting_Button_Click", 1);
        UIManagerSplash.Instance.btSoundPlay();

        // Uses the flag rather than the background scale, so consecutive clicks alternate between
        // open and close whatever the current scale is.
        if (IsSettingClose)
        {

            // The container is activated before the open clip plays so the clip has something
            // visible to animate.
            soundMenuObject.SetActive(true);
            UIManagerSplash.Instance.splashAnimation.Play("SettingOpen");
            IsSettingClose = false;
        }
        else
        {
            UIManagerSplash.Instance.splashAnimation["SettingClose"].speed = -1f;
            UIManagerSplash.Instance.splashAnimation["SettingClose"].time = UIManagerSplash.Instance.splashAnimation["SettingClose"].length;
            UIManagerSplash.Instance.splashAnimation.Play("SettingClose");
            IsSettingClose = true;
            // Deactivates the container only after the reversed close clip finishes, so the
            // closing motion stays visible.
            StartCoroutine("SettingMenuCloseWait");
        }
    }

    public void OnStartClick()
    {
        // Loading waits until a mission id has been set; while missionID is 0 the click does
        // nothing, not even the sound or the event.
        if (UpdateSQLData.Instance.missionID != 0)
        {
            GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", "Start_Button_Click", 1);
            UIManagerSplash.Instance.btSoundPlay();
            SceneManager.LoadScene("LoadingScreen");
        }
    }

    /// <summary>
    /// Waits for the reversed SettingClose clip to stop, then deactivates the settings container
    /// and carries out the deferred navigation steps: the event, the click sound, the given
    /// out-clip and the named panel-in routine.
    /// </summary>
    IEnumerator firstSettingClose(string animationName, string routineName, string eventName)
    {
        yield return new WaitWhile(() => UIManagerSplash.Instance.splashAnimation.IsPlaying("SettingClose"));
        soundMenuObject.SetActive(false);
        GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Button Clicked", eventName, 1);
        UIManagerSplash.Instance.btSoundPlay();
        UIManagerSplash.Instance.splashAnimation.Play(animationName);
        StartCoroutine(routineName);
    }
    IEnumerator adCall()
    {
        // The banner is requested two seconds after Start rather than immediately.
        yield return new WaitForSeconds(2f);
        GoogleMobileAdsDemoScript.Instance.ShowBanner();//admob banner ad call
    }
    IEnumerator SettingMenuCloseWait()
    {
        yield return new WaitWhile(() => UIManagerSplash.Instance.splashAnimation.IsPlaying("SettingClose"));
        soundMenuObject.SetActive(false);
    }

    /// <summary>
    /// Each panel-in routine waits until SplashOUT stops playing, then swaps the splash panel for
    /// its target panel and plays that panel's intro clip, so the target appears only after the
    /// splash has animated out.
    /// </summary>
    IEnumerator ChallengeInPlay()
    {
        yield return new WaitWhile(() => UIManagerSplash.Instance.splashAnimation.IsPlaying("SplashOUT"));
        UIManagerSplash.Instance.splashPanel.gameObject.SetActive(false);
        UIManagerSplash.Instance.challengePanel.gameObject.SetActive(true);
        UIManagerSplash.Instance.challengeAnimation.Play("ChallengeIN");
    }
    IEnumerator VIPAccessInPlay()
    {
        yield return new WaitWhile(() => UIManagerSplash.Instance.splashAnimation.IsPlaying("SplashOUT"));
        UIManagerSplash.Instance.splashPanel.gameObject.SetActive(false);
        UIManagerSplash.Instance.vipAccessPanel.gameObject.SetActive(true);
        UIManagerSplash.Instance.vipAccessAnimation.Play("VIPAcessIN");
    }
    IEnumerator selectCarInPlay()
    {
        yield return new WaitWhile(() => UIManagerSplash.Instance.splashAnimation.IsPlaying("SplashOUT"));
        UIManagerSplash.Instance.splashPanel.gameObject.SetActive(false);
        UIManagerSplash.Instance.selectCarPanel.gameObject.SetActive(true);
        UIManagerSplash.Instance.selectCarAnimation.Play("VIPAcessIN");
    }
    IEnumerator upgradPowerInPlay()
    {
        yield return new WaitWhile(() => UIManagerSplash.Instance.splashAnimation.IsPlaying("SplashOUT"));
        UIManagerSplash.Instance.splashPanel.gameObject.SetActive(false);
        UIManagerSplash.Instance.upgradePowerPanel.gameObject.SetActive(true);
        UIManagerSplash.Instance.upgradePowerAnimation.Play("ChallengeIN");
    }
    IEnumerator SocialInPlay()
    {
        yield return new WaitWhile(() => UIManagerSplash.Instance.splashAnimation.IsPlaying("SplashOUT"));
        UIManagerSplash.Instance.splashPanel.gameObject.SetActive(false);
        UIManagerSplash.Instance.socialPanel.gameObject.SetActive(true);
        UIManagerSplash.Instance.socialAnimation.Play("ChallengeIN");
    }

    /// <summary>
    /// After a 0.3 second wait, scans daily mission rows 1 to 80. A row whose column 4 equals 2 and
    /// column 6 equals 0 shows the marker and stops the scan; any other row hides it. So the marker
    /// ends visible only if some row matches: for example, if rows 1 and 2 don't match and row 3
    /// does, the marker stays on. int.Parse throws on non-numeric data, which ends the coroutine
    /// with whatever state was last set.
    /// </summary>
    IEnumerator GetMissionClaim()
    {
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < 80; i++)
        {
            if ((int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(4, i + 1))) == 2 && (int.Parse(ExistingDBScript.Instance.Get_Daily_Mission_Info(6, i + 1)) == 0))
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
