using UnityEngine;

/// <summary>
/// A walking deer. Shot, it counts one kill, stops being a target and its body is hidden 4 seconds
/// later. The other animals share this body.
/// </summary>
public class DeerRayCast : MonoBehaviour
{
    public virtual void EnemyDead()
    {
        ScoreCollectin.score++;
        Fall();
    }

    protected void Fall()
    {
        GetComponent<Collider>().enabled = false;
        StartCoroutine(GameObject.Find("GunAndHands").GetComponent<Deer_Player>().WaitforDisableEnemyDeadBody(gameObject));
    }
}
