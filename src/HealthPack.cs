/*
 * A health pickup that plays its appearance sound and listens for OT collisions. A Bullet-tagged
 * hit sends HealthBar "AddHealth" (two half-hearts, capped) and destroys the pack. If it is not
 * shot, it removes itself after five seconds.
 */
using UnityEngine;
using System.Collections;

public class HealthPack : MonoBehaviour
{
	private OTSprite sprite;

	void Start (){

        FindObjectOfType<SoundManagerScene>().PlayWhenHealthPackAppears();
       
        sprite = GetComponent<OTSprite>();
		sprite.onCollision = OnCollision;
        StartCoroutine(WaitForTime());
    }
	
	public void OnCollision(OTObject owner){
		if (owner.collisionObject.transform.tag == "Bullet") {
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<HealthBar>().SendMessage("AddHealth");
            OT.DestroyObject(this);
		}

    }
    IEnumerator WaitForTime()
    {
        
        yield return new WaitForSeconds(5);
        OT.DestroyObject(this);
    }

}
