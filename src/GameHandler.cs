/*
 * Runs the play loop from the camera object. Update waits until OT is valid, and the first valid
 * frame only initializes and returns. After that, each frame copies the player's angle onto the
 * bullet sprite, creates a "bullet" sprite at the character on a mouse click, and keeps the number
 * of Enemy-tagged objects up to noOfEnemiesToGenerate by spawning at most one per frame. Score
 * raises that target through IncreaseHardness, and Reset puts it back to 4.
 */
using System;
using UnityEngine;

/*
 Main class to Handle Game logic, Create Enemy when i started game.
*/

public class GameHandler : MonoBehaviour {

	public GameObject Cockroach;

	public GameObject Spider;

	public GameObject Beetle;

	public OTSprite bullet;

	public SpriteRenderer Character;

	private bool initialized;

	private int screenWidth;

	private int screenHeight;

	private int enemiesCreated;

	/// <summary>
	/// Shared by both spawn branches so that, on the chosen axis, consecutive spawns alternate
	/// between the two sides.
	/// </summary>
	private bool flag = true;

	private int noOfEnemiesToGenerate = 4;
    

	private void CreateEnemyRandom(){

		GameObject OTEnemy = null;
        enemiesCreated++;

        // Every tenth enemy created is a Spider, for example the 10th and 20th.
        if (enemiesCreated%10==0)
        {
            OTEnemy = Instantiate(Spider);
        }

		if (OTEnemy==null)
		{
            // Random.value 0.3 gives 1 + 0 = 1 (Cockroach), and 0.7 gives 1 + 1 = 2 (Beetle).
            int random = (1 + (int)(Mathf.Floor(UnityEngine.Random.value * 2))) % 10;
            
            switch (random)
			{

			case 1:	OTEnemy = Instantiate(Cockroach); break;
			case 2: OTEnemy = Instantiate(Beetle); break;

			}

		}



        if (OTEnemy != null)
		{
			OTAnimatingSprite enemy = OTEnemy.GetComponent<OTAnimatingSprite>();
			float x;
			float y;
			// Half of the time y is random and x alternates between the left band and the right
			// band. Otherwise x side is random and y alternates between down and top.
			if (UnityEngine.Random.value > 0.5)
			{       //left or right
				
				if (UnityEngine.Random.value > 0.5)
				{       //top or down
					y = UnityEngine.Random.Range(0, 850); //top
				}
				else
				{
					y = UnityEngine.Random.Range(0, -850);   //down

				}

				if (flag)
				{
					x = UnityEngine.Random.Range(-500, -700);  //left
					flag = false;
				}
				else
				{                                             //right
					x = UnityEngine.Random.Range(500, 700);
					flag = true;
				}


			}
			else
			{                                                   //top or down
				if (UnityEngine.Random.value > 0.5)
				{                                               //left or right
					x = UnityEngine.Random.Range(500, 700);     //right
				}
				else
				{
					x = UnityEngine.Random.Range(-500, -700);    //left

				}

				if (flag)
				{
					y = UnityEngine.Random.Range(0, -850);      //down
					flag = false;
				}
				else
				{
					y = UnityEngine.Random.Range(0, 850);       //top
				
					flag = true;
				}

			}

            enemy.position = new Vector2(x, y);
			enemy.enabled=true;
			enemy.PlayLoop("anim");
			// Aims the new enemy at the character so that moving along its yVector heads toward
			// the player.
			enemy.RotateTowards(Character.transform.position);
		}


	}

	private void Initialize(){

		// figure out the current screen size
		OT.objectPooling = true;
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		initialized = true;
	}


	void Update(){
		// make sure that OT is initialized
		if(!OT.isValid){return;}
		// if we haven't initialized yet, do so
		if(!initialized){Initialize();return;}

		bullet.rotation =	 GameObject.FindGameObjectWithTag ("Player").GetComponent<CharacterController> ().Angle;

		if(Input.GetMouseButtonDown(0)){

            OTSprite sprite = OT.CreateSprite("bullet");

            GameObject.Find("SoundManager").GetComponent<SoundManagerScene>().PlayCharacterWeapon();
                    
            sprite.position = Character.transform.position;


        }

		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");

		// Only one enemy is created per frame, so after a target increase the count refills over
		// several frames.
		if(enemies.Length<noOfEnemiesToGenerate){
		
			CreateEnemyRandom();
		}

	}


	void Reset(){
		noOfEnemiesToGenerate = 4;
        enemiesCreated = 0;
	}
    /// <summary>
    /// Sent by Score every 10 points up to 160.
    /// </summary>
    void IncreaseHardness()
    {
        noOfEnemiesToGenerate++;
    }
}
