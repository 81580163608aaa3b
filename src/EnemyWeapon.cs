/*
 * Moves an enemy bullet along its yVector at 300 units per second and checks its distance to the
 * Player every frame. Within 10 units it sends HealthBar one of two damage messages,
 * "UpdateScore1" (two half-hearts) when SetSpider has set isSpider and "UpdateScore" (one)
 * otherwise, then destroys itself. Hitting a Bullet-tagged object destroys it with no damage.
 */
using UnityEngine;

public class EnemyWeapon : MonoBehaviour {

    private OTSprite sprite;
    private int speed = 300;
    bool isSpider;

    // Use this for initialization
    void Start() {
        sprite = GetComponent<OTSprite>();

        // Collisions arrive through the OT sprite callback rather than Unity's own collision
        // messages.
        sprite.onCollision = OnCollision;
        FindObjectOfType<SoundManagerScene>().PlayEnemyWeapon();
        
    }

    // Update is called once per frame
    void Update() {
        float dist = Vector2.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position);

        if (dist < 10)
        {
            if (isSpider)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<HealthBar>().SendMessage("UpdateScore1");
            }
            else
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<HealthBar>().SendMessage("UpdateScore");
            }
            OT.DestroyObject(this);
        }
        sprite.position += sprite.yVector * speed * Time.deltaTime;
    }

    public void OnCollision(OTObject owner)
    {
        if (owner.collisionObject.transform.tag == "Bullet")
        {
            OT.DestroyObject(this);
        }
    }
    public void SetSpider()
    {
        isSpider = true;
    }
}
