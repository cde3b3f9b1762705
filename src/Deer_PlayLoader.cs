/*
 * Sets up a level each time the play scene starts and counts how often a video ad is offered
 * across loads. Start reads the level's time limit, resets the shared game-over, reward and score
 * statics, and hands the time to the player's game-over script. It then switches on that level's
 * jungle, places the player, picks one of two environments and a skybox, and schedules a wolf
 * sound. The level number comes from Deer_Loader.Deer_CurrentLevel and is 1-based, so it indexes
 * Deer_Loader's tables at level minus one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using UnityEngine.UI;


public class Deer_PlayLoader : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives scene reloads and counts play loads for the whole run. Starting at 4,
    /// the first load shows an ad and resets it to 0; the ++ in Start makes it 1. Loads two to four
    /// raise it to 2, 3 and 4, so the fifth load shows the next ad: loads 1, 5, 9 and so on.
    /// </summary>
    public static int incrementShowAds = 4;
    /// <summary>
    /// Seconds allowed for the current level; Deer_Player_GameOver.OnEnable also writes it from the
    /// same table.
    /// </summary>
    public static float timer;
    public GameObject playerOBJ;

    public GameObject wold_voice, maincam4sky;
    public Material skyDawnDusk, skyOvercast, skySunny1, skySunny2, skySunny3;
    bool firstLevel;
    void Start()
    {

        // Level 3 reads TotalFinishTime[2]. This must run before setAllNewStart, which copies the
        // value into the game-over script's tmr.
        timer = Deer_Loader.TotalFinishTime[(Deer_Loader.Deer_CurrentLevel) - 1];
        setAllNewStart();
        StartCoroutine(WolfVoice());
        if (incrementShowAds == 4)
        {
            incrementShowAds = 0;
            ShowUnityVidAd();
            print("unity ad at GamePlay Loader");
        }
        incrementShowAds++;
        print("Vide ADCounter" + incrementShowAds);

    }

    /// <summary>
    /// Shows an ad only when the Advertisement API reports one ready; otherwise nothing happens and
    /// the load counter has still been reset.
    /// </summary>
    public void ShowUnityVidAd()
    {

        if (Advertisement.IsReady())

        {
            Advertisement.Show();


        }
    }


    /// <summary>
    /// WaitForSeconds uses scaled time, so the 8-second delays stretch while timeScale is below 1
    /// and stop while it is 0.
    /// </summary>
    IEnumerator WolfVoice()
    {
        yield return new WaitForSeconds(8);
        wold_voice.SetActive(true);

        StartCoroutine(wolfvoiceEnd());
    }

    /// <summary>
    /// Runs only after WolfVoice has switched the sound on, so the wolf object stays active for 8
    /// seconds.
    /// </summary>
    IEnumerator wolfvoiceEnd()
    {
        yield return new WaitForSeconds(8);
        wold_voice.SetActive(false);

    }


    /// <summary>
    /// Clears the static flags and score left over from the last play, because statics outlive a
    /// scene reload.
    /// </summary>
    public void setAllNewStart()
    {

        Deer_Player_GameOver.isGameOver = false;
        Deer_Player_GameOver.isLevelFinish = false;
        RewardedUnityVid.hasOfferedReward = false;
        ScoreCollectin.score = 0;

        // The player's first child holds "GunAndHands", which carries the Deer_Player_GameOver
        // script that counts the time down.
        GameObject.Find("Player").transform.GetChild(0).Find("GunAndHands").GetComponent<Deer_Player_GameOver>().tmr = timer;

        GameObject.Find("Player").transform.GetChild(0).Find("GunAndHands").GetComponent<CapsuleCollider>().enabled = true;
        // Restores normal speed, since a pause or a headshot may have changed timeScale before the
        // reload.
        Time.timeScale = 1;

        LoadCurrentLevel(Deer_Loader.Deer_CurrentLevel);

    }

    /// <summary>
    /// Does the reverse of DeerPause.OnClickResumeBtn: it hides the play controls canvas and shows
    /// the pause canvas.
    /// </summary>
    public void UIPause_Menu()
    {
        GameObject.Find("DeerControl").transform.Find("Canvas").gameObject.SetActive(false);
        GameObject.Find("UIPause").transform.Find("Canvas").gameObject.SetActive(true);
    }

    /// <summary>
    /// Activates the jungle named after the level number, for example "Jungle_4" under "Deer_4". It
    /// then runs the matching AssignLevel method; numbers outside 1 to 9 only print.
    /// </summary>
    void LoadCurrentLevel(int currLevel)
    {

        //For All Remaining Levels
        GameObject.Find("Deer_" + currLevel).transform.Find("Jungle_" + currLevel).gameObject.SetActive(true);
        switch (currLevel)
        {
            case 1:
                AssignLevel1();

                break;
            case 2:
                AssignLevel2();
                break;
            case 3:
                AssignLevel3();
                break;
            case 4:
                AssignLevel4();
                break;
            case 5:
                AssignLevel5();
                break;
            case 6:
                AssignLevel6();
                break;
            case 7:
                AssignLevel7();
                break;
            case 8:
                AssignLevel8();
                break;
            case 9:
                AssignLevel9();
                break;

            default:
                print("Default Executed in switch - case....");
                break;
        }
    }

    /// <summary>
    /// Each AssignLevel method sets the player's start position, keeps one of the two environments
    /// active and gives the main camera's Skybox a material. Levels 3 and 5 share a start point but
    /// use different skies.
    /// </summary>
    public void AssignLevel1()
    {
        GameObject.Find("Player").transform.position = new Vector3(-82.6f, 5.2f, -354.4f);
        GameObject.Find("Deer_Environment_2").transform.gameObject.SetActive(true);
        GameObject.Find("Deer_Environment_1").transform.gameObject.SetActive(false);
        maincam4sky.GetComponent<Skybox>().material = skySunny1;
    }
    public void AssignLevel2()
    {
        GameObject.Find("Player").transform.position = new Vector3(-42.16f, 5.78f, 0.14f);
        GameObject.Find("Deer_Environment_2").transform.gameObject.SetActive(false);
        GameObject.Find("Deer_Environment_1").transform.gameObject.SetActive(true);
        maincam4sky.GetComponent<Skybox>().material = skyDawnDusk;
    }
    public void AssignLevel3()
    {
        GameObject.Find("Deer_Environment_1").transform.gameObject.SetActive(false);
        GameObject.Find("Deer_Environment_2").transform.gameObject.SetActive(true);
        GameObject.Find("Player").transform.position = new Vector3(-17.76f, 5.78f, -476f);
        maincam4sky.GetComponent<Skybox>().material = skySunny2;
    }
    public void AssignLevel4()
    {
        GameObject.Find("Player").transform.position = new Vector3(-149.5f, 4.76f, 82.1f);
        GameObject.Find("Deer_Environment_2").transform.gameObject.SetActive(false);
        GameObject.Find("Deer_Environment_1").transform.gameObject.SetActive(true);
        maincam4sky.GetComponent<Skybox>().material = skySunny3;
    }
    public void AssignLevel5()
    {
        GameObject.Find("Deer_Environment_1").transform.gameObject.SetActive(false);
        GameObject.Find("Deer_Environment_2").transform.gameObject.SetActive(true);
        GameObject.Find("Player").transform.position = new Vector3(-17.76f, 5.78f, -476f);
        maincam4sky.GetComponent<Skybox>().material = skyDawnDusk;
    }
    public void AssignLevel6()
    {
        GameObject.Find("Player").transform.position = new Vector3(-177, 3.5f, -507f);
        GameObject.Find("Deer_Environment_1").transform.gameObject.SetActive(false);
        GameObject.Find("Deer_Environment_2").transform.gameObject.SetActive(true);
        maincam4sky.GetComponent<Skybox>().material = skyOvercast;
    }
    public void AssignLevel7()
    {

        GameObject.Find("Deer_Environment_1").transform.gameObject.SetActive(true);
        GameObject.Find("Deer_Environment_2").transform.gameObject.SetActive(false);
        GameObject.Find("Player").transform.position = new Vector3(26.52f, 6.1f, 184f);
        maincam4sky.GetComponent<Skybox>().material = skySunny2;
    }
    public void AssignLevel8()
    {
        GameObject.Find("Player").transform.position = new Vector3(-248.9f, 2.76f, -354.4f);
        GameObject.Find("Deer_Environment_2").transform.gameObject.SetActive(true);
        GameObject.Find("Deer_Environment_1").transform.gameObject.SetActive(false);
        maincam4sky.GetComponent<Skybox>().material = skySunny1;
    }
    public void AssignLevel9()
    {
        GameObject.Find("Player").transform.position = new Vector3(-121.7f, 5.7f, 17.37f);
        GameObject.Find("Deer_Environment_2").transform.gameObject.SetActive(false);
        GameObject.Find("Deer_Environment_1").transform.gameObject.SetActive(true);
        maincam4sky.GetComponent<Skybox>().material = skyDawnDusk;
    }




}
