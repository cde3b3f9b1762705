/*
 * Decides how a level ends and shows the result screen. Four checks run each frame until the
 * static isGameOver or isLevelFinish flag is set: the reward offer, the countdown, the score
 * target and ammo use. An enemy trigger touching the player ends play as well. A loss or a finish
 * hides the play controls and shows the UIGameOver panel after a short delay. When the saved max
 * level is 2, a finish shows the rate panel instead, and its button opens UIGameOver.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Deer_Player_GameOver : MonoBehaviour
{
    /// <summary>
    /// Static so Deer_PlayLoader can clear them on each load; once either is true, Update stops all
    /// four checks.
    /// </summary>
    public static bool isGameOver, isLevelFinish;
    public static string strReason4GameOver;
    /// <summary>
    /// Seconds left; Deer_PlayLoader also sets this from the same level table.
    /// </summary>
    public float tmr;
    GameObject Timertxt;
    Text timeText;
    public AudioClip levelfinishSound, playerDead;
    public AudioSource timeupsound;
    public GameObject Hit_Blood;
    bool isBulletFinish;
    Text bulletText;
    int attackCount;
    void OnEnable()
    {

        isGameOver = false;
        isLevelFinish = false;
        isBulletFinish = false;

        // The HUD labels are found by name under DeerControl's "Canvas", so renaming them breaks
        // these lookups.
        GameObject.Find("DeerControl").transform.Find("Canvas").Find("txtlevelno").
            GetComponent<Text>().text = " " + Deer_Loader.Deer_CurrentLevel;
        timeText = GameObject.Find("DeerControl").transform.Find("Canvas").Find("txttimner").GetComponent<Text>();
        Deer_PlayLoader.timer = Deer_Loader.TotalFinishTime[(Deer_Loader.Deer_CurrentLevel) - 1];

        tmr = Deer_PlayLoader.timer;
        timeText.text = " " + tmr.ToString();

        bulletText = GameObject.Find("DeerControl").transform.Find("Canvas").Find("BulletCounter").GetComponent<Text>();
    }

    /// <summary>
    /// Any contact with an enemy-tagged trigger ends the game at once, unless the level has already
    /// ended.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!isGameOver && !isLevelFinish && (other.gameObject.tag == "Enemybody" || other.gameObject.tag == "Enemyhead" ||
            other.gameObject.tag == "Enemy"||other.gameObject.tag == "WolfRayCast"||
                 other.gameObject.tag == "EnemyAttckTiger" || other.gameObject.tag == "Enemy_2"
                 || other.gameObject.tag == "Enemydeadbody"))
        {
            print("Zombie Attack here");
            attackCount++;
            Hit_Blood.SetActive(true);
            // Animal_Attack sets isGameOver, so later contacts do nothing because OnTriggerEnter
            // checks that flag first.
            Animal_Attack();

        }
    }

    void Update()
    {
        if (!isGameOver && !isLevelFinish)
        {
            checkForReward();
            CheckForTimeUp();
            CheckForLevelFinish();
            checkForBulletFinish();

        }
    }

    public void Animal_Attack()
    {
        strReason4GameOver = "Animal Attck";
        isGameOver = true;
        // Only this loss clears the score; the other endings leave it as it is.
        ScoreCollectin.score = 0;
        PrepareGameOver();
    }

    void checkForReward()
    {
        if (!isLevelFinish || !isGameOver)
        {
            // The reward offer appears when the bullet label reads exactly "1" and no reward has
            // been offered yet this level.
            if (bulletText.text == "1" && !RewardedUnityVid.hasOfferedReward)
            {
                GameObject.Find("ShowRewardVideo").transform.GetChild(0).gameObject.SetActive(true);

            }

        }
    }

    void checkForBulletFinish()
    {

        // Starts the 5 second wait once a level.
        if (!isBulletFinish && Deer_Loader.GivenBullet[(Deer_Loader.Deer_CurrentLevel) - 1] <= Deer_Player.playerBulletCount)
        {
            isBulletFinish = true;
            StartCoroutine(_waittocheckifPlayerDead());
            // The shoot button is locked at once, while the loss itself waits 5 seconds.
            GameObject.Find("DeerControl").transform.GetChild(0).Find("btnshoot").GetComponent<Button>().interactable = false;

        }


    }
    IEnumerator _waittocheckifPlayerDead()
    {
        yield return new WaitForSeconds(5);
        // The wait lets the last shots' kills raise the score; a finish or another loss in that
        // time cancels this one.
        if (!isLevelFinish && !isGameOver)
        {
            isGameOver = true;
            strReason4GameOver = "Bullets Finished";
            PrepareGameOver();
        }
    }

    void CheckForLevelFinish()
    {
        // The target is Deer_Finish[level minus one]; reaching or passing it sets isLevelFinish,
        // which stops further checks.
        if (ScoreCollectin.score >= Deer_Loader.Deer_Finish[(Deer_Loader.Deer_CurrentLevel) - 1])
        {
            isLevelFinish = true;
            if (PlayerPrefs.GetInt(GameManager.Game_MAX_LEVEL) == 2)
            {
                print("Check___RATE");
                GameObject.Find("UIRate").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.Find("DeerControl").transform.GetChild(0).gameObject.SetActive(false);
                Hit_Blood.SetActive(false);
            }
            else
            {
                LevelFinishPrepareGameOver();
                print("Check___FOR___NO RATE");
            }
        }
    }

    void CheckForTimeUp()
    {
        // Uses scaled deltaTime, so the clock stops while paused and runs at 0.6 speed after a
        // headshot. For tmr = 125.4 the label reads "02 : 05".
        tmr -= Time.deltaTime;
        string minutes = Mathf.Floor(tmr / 60).ToString("00");
        // Whole seconds left in the minute.
        string seconds = Mathf.Floor(tmr % 60).ToString("00");
        // The warning sound starts within the 19 to 20 second window and is not restarted while it
        // still plays.
        if (tmr <= 20 && tmr >= 19 && !timeupsound.isPlaying)
        {
            timeupsound.Play();
        }
        // The label is not updated once tmr drops below zero, so it stays at the last value shown.
        if (tmr >= 0)
        {
            timeText.text = " " + minutes + " : " + seconds;
        }
        if (tmr <= 0)
        {
            isGameOver = true;
            strReason4GameOver = "Time UP";
            timeUp_PrepareGameOver();
            if (timeupsound.isPlaying)
            {
                timeupsound.Stop();
            }
        }
    }

    void LevelFinishPrepareGameOver()
    {
        GameObject.Find("DeerControl").transform.GetChild(0).gameObject.SetActive(false);
        StartCoroutine(WaittoLevel_Finish());
    }
    /// <summary>
    /// Delays before the result panel: 2 seconds after a finish, 1 after time up, 2.5 after an
    /// attack or running out of bullets.
    /// </summary>
    IEnumerator WaittoLevel_Finish()
    {
        yield return new WaitForSeconds(2f);
        GetComponent<AudioSource>().PlayOneShot(levelfinishSound);
        Hit_Blood.SetActive(false);
        GameObject.Find("UIGameOver").transform.GetChild(0).gameObject.SetActive(true);
    }

    void PrepareGameOver()
    {
        GameObject.Find("DeerControl").transform.GetChild(0).gameObject.SetActive(false);
        StartCoroutine(WaittoGameResult());
    }
    void timeUp_PrepareGameOver()
    {

        GameObject.Find("DeerControl").transform.GetChild(0).gameObject.SetActive(false);
        StartCoroutine(timeUp_Prepare());
    }

    IEnumerator timeUp_Prepare()
    {
        yield return new WaitForSeconds(1f);
        Hit_Blood.SetActive(false);
        GameObject.Find("UIGameOver").transform.GetChild(0).gameObject.SetActive(true);
    }

    IEnumerator WaittoGameResult()
    {
        yield return new WaitForSeconds(2.5f);
        Hit_Blood.SetActive(false);
        GameObject.Find("UIGameOver").transform.GetChild(0).gameObject.SetActive(true);
    }

}
