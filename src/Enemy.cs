/*
 * Drives one enemy: each physics step it moves along its own yVector until it is within 220 units
 * of the Player, then plays "stopAnim" and calls Shoot every step. The first Shoot call only sets
 * reached and starts a 0.5 s delay that clears isShooting. After that, each shot sets isShooting
 * and WaitForTime clears it a second later, so the enemy fires about one bullet per second. Bullet
 * hits are counted against hitToDie, and the last one scores, plays "die", freezes the enemy and
 * destroys it 0.3 s later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class Enemy : MonoBehaviour {
    private OTAnimatingSprite sprite;
    public int speed = 300;
    public GameObject weapon;
    public int hitToDie = 1;
    private int totalHitted;
    private bool EnemyProtected;
    private bool isShooting;
    private int couter;
    private bool reached;
    private bool kill;
    // Use this for initialization
    void Start () {
        sprite = GetComponent<OTAnimatingSprite>();
        isShooting = true;
        reached = false;
    }
    void FixedUpdate()
    {
        if (!kill)
        {
            // The Player is looked up by tag on every physics step, so a Player-tagged object must
            // exist while enemies are alive.
            float distR = Vector2.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position);
            if (!EnemyProtected)
            {
                if (distR > 220)
                {
                    sprite.position += sprite.yVector * speed * Time.deltaTime;


                }
                else
                {
                    sprite.PlayOnce("stopAnim");
                    EnemyProtected = false;
                    Shoot();

                }

            }
        }
    }
    public void EnemyHitByBullet()
    {
        if (!EnemyProtected)
        {
            totalHitted++;
            FindObjectOfType<SoundManagerScene>().PlayEnemyHit();
           
            // Equality, not >=, so the death branch runs once; later hits push totalHitted past
            // hitToDie and only replay the hit sound. With hitToDie 1 the first hit kills.
            if (totalHitted == hitToDie)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>().SendMessage("UpDateScore");
                sprite.PlayOnce("die");
                
                // Setting kill stops FixedUpdate from moving or shooting during the 0.3 s before
                // destruction.
                kill = true;
                FindObjectOfType<SoundManagerScene>().PlayEnemyDie();
                StartCoroutine(WaitToKill());

            }

        }
    }

    IEnumerator WaitToKill()
    {
       
        yield return new WaitForSeconds(0.3f);
            OT.DestroyObject(this);
    }

    private void Shoot()
    {

        // Start leaves isShooting true, so nothing fires until WaitForTillPlayerReached clears it
        // after the first 0.5 s in range.
        if (!isShooting && reached)
        {
            isShooting = true;
            GameObject OTWeapon = Instantiate(weapon);
            OTSprite enemyBullet = OTWeapon.GetComponent<OTSprite>();
            enemyBullet.position = sprite.worldPosition;
            // Instantiated copies of the Spider prefab carry this name, and the flag makes their
            // bullet take two half-hearts instead of one.
            if (sprite.name=="Spider(Clone)")
            {
                enemyBullet.GetComponent<EnemyWeapon>().SendMessage("SetSpider");
            }
            enemyBullet.RotateTowards(GameObject.FindGameObjectWithTag("Player").transform.position);

            StartCoroutine(WaitForTime());
        }
        else if (!reached)
        {
            reached = true;
            StartCoroutine(WaitForTillPlayerReached());
        }
    }
    IEnumerator WaitForTime()
    {
        yield return new WaitForSeconds(1f);
        isShooting = false;
    }
    IEnumerator WaitForSecondss()
    {
        yield return new WaitForSeconds(2f);
        EnemyProtected = false;
        sprite.PlayLoop("anim");
    }
    IEnumerator WaitForTillPlayerReached()
    {
        yield return new WaitForSeconds(0.5f);
        isShooting = false;
    }
}
