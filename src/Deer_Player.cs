/*
 * Handles the player's gun: it turns on the selected weapon model and turns a shoot-button press
 * into one shot on the next frame. The shot plays that gun's animation, briefly shows a laser line
 * and counts a bullet. A ray from this object's forward direction picks the target by tag. Animal
 * targets get their EnemyDead call plus hit effects, while a head hit slows time and bleeds after
 * a delay. The ammo display is rebuilt from the level's bullet allowance every frame. The static
 * bullet count is read by Deer_Player_GameOver to end the level when ammo runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Deer_Player : MonoBehaviour
{
    public GameObject bulletSpwnPatri, bullet_shot,
   gun_point_partical;
    public Transform golistartpos;
    RaycastHit hit;
    public AudioClip gun_shoot_sound, Gun_reload_sound;
    string prev_goname = string.Empty;
    string curr_goname = string.Empty;
    bool isShootClicked;
    public GameObject gun_point_Other_partical;
    /// <summary>
    /// Seconds the crosshair must stay on the same wolf before the focus timer resets.
    /// </summary>
    public static float Time_EnemyTakeShootPos = 1f;
    float crosshairFocusTime;
    /// <summary>
    /// Shots fired this level; static so Deer_Player_GameOver can compare it with the level's
    /// allowance. The HUD shows allowance minus this each frame, so 10 given and 3 fired reads "7".
    /// </summary>
    public static int playerBulletCount;

    public Text txtShootCount;

    Animator animat;

    /// <summary>
    /// Last object hit by a headshot; starts as the player itself so the print in BulletHit never
    /// reads a null.
    /// </summary>
    public static GameObject targetedForHeadshot;

    public GameObject bulletExposion;
    public GameObject[] bulletsHall;

    LineRenderer laserline;
    public GameObject bloodHitPrtcl;
    public GameObject bloodSpry;
    public bool AttckZombie;
    public GameObject Gun1, Gun2, Gun3, Gun4;
    public GameObject FloorBlast;
    public AudioClip tank_floor_sound;
    // Use this for initialization
    void Start()
    {
        laserline = GetComponent<LineRenderer>();
        // Reset here because the static would otherwise carry the last level's shots into this
        // one.
        playerBulletCount = 0;
        targetedForHeadshot = this.gameObject;
        isShootClicked = false;

        // GameManager.SelectedGUNNumber 0 to 3 picks Gun1 to Gun4; each model has its own idle
        // clip name.
        if (GameManager.SelectedGUNNumber == 0)
        {
            Gun1.SetActive(true);
            Gun1.GetComponent<Animation>().Play("ak47_idle");
        }
        else if (GameManager.SelectedGUNNumber == 1)
        {
            Gun2.SetActive(true);
            Gun2.GetComponent<Animation>().Play("idle");
        }
        else if (GameManager.SelectedGUNNumber == 2)
        {
            Gun3.SetActive(true);
            Gun3.GetComponent<Animation>().Play("idle");
        }
        else if (GameManager.SelectedGUNNumber == 3)
        {
            Gun4.SetActive(true);
            Gun4.GetComponent<Animation>().Play("awp_idle");
        }   

    }

    // Update is called once per frame
    void Update()
    {
        //-Text for shoot count
        txtShootCount.text = Deer_Loader.GivenBullet[(Deer_Loader.Deer_CurrentLevel) - 1] - playerBulletCount + "";
        //end Text for shoot count

        float distance = Mathf.Infinity;
        // Casts from the middle of the screen, where the crosshair sits. This is separate from the
        // shot ray, which leaves from this object's forward axis.
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        if (Physics.Raycast(ray, out hit, distance))
        {
            if (hit.transform.gameObject.tag == "WolfRayCast")
            {
                curr_goname = hit.transform.gameObject.name;//current collision object name

                //Inc time if cross hair on same gameobject
                if (prev_goname == curr_goname)
                {
                    crosshairFocusTime += Time.deltaTime;
                    // After more than Time_EnemyTakeShootPos seconds, 1 by default, the timer
                    // resets to 0, so it cycles once per second while aimed.
                    if (crosshairFocusTime > Time_EnemyTakeShootPos)
                    {
                        print("%%%%%%%%%%% Ray cast Here %%%%%%%%%%");
                        crosshairFocusTime = 0f;
                    }
                }
                else
                {
                    prev_goname = curr_goname;
                    crosshairFocusTime = 0f;
                }
            }
        }
        // OnClickgun_fire only sets this flag, so several presses within one frame still give a
        // single shot. The flag is cleared after the shot so the next frame does not fire again.
        if (isShootClicked)
        {
            shoot_gunLogicRayCast();
            GetComponent<AudioSource>().PlayOneShot(gun_shoot_sound);
            isShootClicked = false;
        }
        Vector3 forward = transform.TransformDirection(Vector3.forward) * 100;
        Debug.DrawRay(transform.position, forward, Color.green);
        if (AttckZombie)
        {
        }
    }
    void shoot_gunLogicRayCast()
    {
        // Shots go along this transform's forward axis with unlimited range; the ray starts at
        // transform.position.
        Vector3 forward = transform.TransformDirection(Vector3.forward);

        if (GameManager.SelectedGUNNumber == 0)
        {
            Gun1.GetComponent<Animation>().Play("ak47_fire");

        }
        else if (GameManager.SelectedGUNNumber == 1)
        {
            Gun2.GetComponent<Animation>().Play("shoot1");
        }
        else if (GameManager.SelectedGUNNumber == 2)
        {
            Gun3.GetComponent<Animation>().Play("shoot1");
        }
        else if (GameManager.SelectedGUNNumber == 3)
        {
            Gun4.GetComponent<Animation>().Play("awp_fire");
        }
        // The laser flash and the later reload step run as separate coroutines, so firing does not
        // wait for either.
        StartCoroutine(shotEffect());
        StartCoroutine(gun_animation());

        Instantiate(bulletSpwnPatri, gameObject.transform.GetChild(0).transform.position, Quaternion.identity);
        // The bullet is counted before the hit test, so a miss still uses up ammo.
        playerBulletCount++;
        if (Physics.Raycast(transform.position, forward, out hit, Mathf.Infinity))
        {

            // BulletHit reads both the collider and the shared hit field, which this raycast has
            // just filled, so both describe the same hit.
            BulletHit(hit.collider);
            print(hit.distance + "Hit Here :  " + hit.collider.gameObject.name);
        }

    }

    IEnumerator shotEffect()
    {
        // Shows the laser line for 0.07 scaled seconds per shot. BulletHit sets its ends only on
        // animal hits, so other shots show the last ends that were set.
        laserline.enabled = true;
        yield return new WaitForSeconds(0.07f);
        laserline.enabled = false;
    }

    /// <summary>
    /// Chooses the response by the collider's tag. The four animal tags and Enemydeadbody each call
    /// EnemyDead on their own script and spawn a muzzle, blood and spray effect at the hit point.
    /// Tags not listed do nothing.
    /// </summary>
    void BulletHit(Collider c)
    {
        print(c.gameObject.tag + " this is with bullet touched");
        if (c.gameObject.tag == "IbexRayCast")
        {
            hit.collider.gameObject.GetComponent<IbexWalk>().EnemyDead();
            // The laser runs from the target's first child to the hit point, so each of these
            // targets needs at least one child.
            laserline.SetPosition(0, c.gameObject.transform.GetChild(0).transform.position);
            Debug.DrawLine(this.gameObject.transform.position, hit.point, Color.cyan);
            laserline.SetPosition(1, hit.point);
            Instantiate(gun_point_partical, hit.point, Quaternion.identity);
            Instantiate(bloodHitPrtcl, hit.point, Quaternion.identity);
            Instantiate(bloodSpry, hit.point, Quaternion.identity);
        }
        //DeerBullet
        else if (c.gameObject.tag == "DeerWalk")
        {
            hit.collider.gameObject.GetComponent<DeerRayCast>().EnemyDead();
            laserline.SetPosition(0, c.gameObject.transform.GetChild(0).transform.position);
            Debug.DrawLine(this.gameObject.transform.position, hit.point, Color.cyan);
            laserline.SetPosition(1, hit.point);
            Instantiate(gun_point_partical, hit.point, Quaternion.identity);
            Instantiate(bloodHitPrtcl, hit.point, Quaternion.identity);
            Instantiate(bloodSpry, hit.point, Quaternion.identity);
        }

        else if (c.gameObject.tag == "DeerRun")
        {
            print("Is It Deer");
            hit.collider.gameObject.GetComponent<Deer_Run>().EnemyDead();
            laserline.SetPosition(0, c.gameObject.transform.GetChild(0).transform.position);
            Debug.DrawLine(this.gameObject.transform.position, hit.point, Color.cyan);
            laserline.SetPosition(1, hit.point);
            Instantiate(gun_point_partical, hit.point, Quaternion.identity);
            Instantiate(bloodHitPrtcl, hit.point, Quaternion.identity);
            Instantiate(bloodSpry, hit.point, Quaternion.identity);
        }
        else if (c.gameObject.tag == "DeerIdel")
        {
            hit.collider.gameObject.GetComponent<Deer_Idel>().EnemyDead();
            laserline.SetPosition(0, c.gameObject.transform.GetChild(0).transform.position);
            Debug.DrawLine(this.gameObject.transform.position, hit.point, Color.cyan);
            laserline.SetPosition(1, hit.point);
            Instantiate(gun_point_partical, hit.point, Quaternion.identity);
            Instantiate(bloodHitPrtcl, hit.point, Quaternion.identity);
            Instantiate(bloodSpry, hit.point, Quaternion.identity);
        }
        //End of DeerBullet Logic
        else if (c.gameObject.tag == "Enemydeadbody")
        {
            hit.collider.gameObject.GetComponent<WolfRunObj>().EnemyDead();
            laserline.SetPosition(0, c.gameObject.transform.GetChild(0).transform.position);
            Debug.DrawLine(this.gameObject.transform.position, hit.point, Color.cyan);
            laserline.SetPosition(1, hit.point);
            Instantiate(gun_point_partical, hit.point, Quaternion.identity);
            Instantiate(bloodHitPrtcl, hit.point, Quaternion.identity);
            Instantiate(bloodSpry, hit.point, Quaternion.identity);
        }


        else if (c.gameObject.tag == "Enemyhead")
        {
            // A head hit spawns a bullet at golistartpos and stores the head as the latest target.
            // It then slows the game to 0.6 speed, which also slows Deer_Player_GameOver's
            // countdown, and starts the delayed blood.
            Instantiate(bullet_shot, golistartpos.position, golistartpos.rotation);
            print(targetedForHeadshot.gameObject.name + " : " + c.gameObject.name);
            targetedForHeadshot = c.gameObject;
            Time.timeScale = 0.6f;
            StartCoroutine(headshotBlood(hit.point));
        }
        else if (c.gameObject.tag == "Land")
        {
            GetComponent<AudioSource>().PlayOneShot(tank_floor_sound);
            Vector3 pos = hit.point;
            // The floor blast appears 2 units above the hit point and takes the struck collider's
            // rotation.
            Instantiate(FloorBlast, new Vector3(pos.x, pos.y + 2, pos.z), c.transform.rotation);

        }



    }

    /// <summary>
    /// Waits 1 second, scaled by timeScale, so about 1.67 real seconds at 0.6, then bleeds where the
    /// head was hit.
    /// </summary>
    IEnumerator headshotBlood(Vector3 headHitPoint)
    {
        yield return new WaitForSeconds(1f);
        Instantiate(bloodHitPrtcl, headHitPoint, Quaternion.identity);
        Instantiate(bloodSpry, headHitPoint, Quaternion.identity);
    }

    /// <summary>
    /// Switches the given object off after 4 scaled seconds.
    /// </summary>
    public IEnumerator WaitforDisableEnemyDeadBody(GameObject go)
    {
        yield return new WaitForSeconds(4);
        print("go.name :fff " + go.name);
        go.SetActive(false);
    }
    public void OnClickgun_fire()
    {
        isShootClicked = true;
    }

    /// <summary>
    /// After 1 second, gun index 2 returns to its idle clip and gun index 3 plays its load clip
    /// with the reload sound. Indexes 0 and 1 do nothing further.
    /// </summary>
    public IEnumerator gun_animation()
    {
        yield return new WaitForSeconds(1f);
        if (GameManager.SelectedGUNNumber == 0)
        {
            yield break;
        }
        else if (GameManager.SelectedGUNNumber == 1)
        {
            yield break;
        }
        else if (GameManager.SelectedGUNNumber == 2)
        {
            Gun3.GetComponent<Animation>().Play("idle");
        }
        else if (GameManager.SelectedGUNNumber == 3)
        {
            Gun4.GetComponent<Animation>().Play("awp_load");
            GetComponent<AudioSource>().PlayOneShot(Gun_reload_sound);
        }
    }
    public IEnumerator Reward_panel()
    {
        yield return new WaitForSeconds(2.5f);

    }
}
