/*
 * Shared player behaviour for the Medic and the Priest; their subclasses copy each player's own
 * bindings from KeyBindScript into the KeyCode fields every physics step. Update does nothing
 * while GameController is paused and otherwise handles choosing one of three throwables, moving,
 * jumping and throwing with a cooldown. Touching a dangerous Zombieee lights a D marker, and three
 * lit markers kill the player. A matching hit from the other player clears a marker and awards
 * that player 3 points. GameController reads the down flags and isDead.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	//script that goes on medic and priest players, changes the key settings on medic and priest
	public KeyBindScript keybinds;

	public float moveSpeed;
	public float jumpSpeed;
	/// <summary>
	/// Set on touching the kill trigger, choosing the flag by this object's name; GameController
	/// clears it after the respawn.
	/// </summary>
	public bool medDown;
	public bool priDown;
	public int Chosen;
	public int cooldown;
	public bool isDead;
	public GameObject ZombieMask;
	public GameObject Ch1;
	public GameObject Ch2;
	public GameObject Ch3;
	public GameObject T1;
	public GameObject T2;
	public GameObject T3;
	/// <summary>
	/// One marker per hit taken; the player dies when all three are active at once.
	/// </summary>
	public GameObject D1;
	public GameObject D2;
	public GameObject D3;

	public KeyCode moveRight;
	public KeyCode moveLeft;
	public KeyCode jump;
	public KeyCode throwIt;
	public KeyCode first;
	public KeyCode second;
	public KeyCode third;

	void Start () {
		medDown = false;
		priDown = false;
		Chosen = Random.Range (1, 4);
		// The scene object named GameController must carry KeyBindScript, since the subclasses
		// read keybinds in FixedUpdate.
		keybinds = GameObject.Find ("GameController").GetComponent<KeyBindScript>();
		cooldown = 0;
		Debug.Log (Chosen);
		// Overrides any inspector value; the death hop below uses 0.8 of it.
		jumpSpeed = 600f;
		isDead = false;
		ZombieMask.SetActive (false);
		D1.SetActive (false);
		D2.SetActive (false);
		D3.SetActive (false);
	}
	
	void Update () {
		//doesn't allow updates if game is paused
		if (!GameObject.Find ("GameController").GetComponent<GameController> ().paused) {
            //1 is brain, 2 is eyeballs, 3 is tongue
            if (Input.GetKeyDown(first) && !isDead) {
                Chosen = 1;
            }
            if (Input.GetKeyDown(second) && !isDead) {
                Chosen = 2;
            }
            if (Input.GetKeyDown(third) && !isDead) {
                Chosen = 3;
            }

            if (isDead) {
                GetComponent<SpriteRenderer>().enabled = false;
                ZombieMask.SetActive(true);
            }
            // Runs once per death: velocity is zeroed, an upward push of 0.8 × 600 = 480 is
            // applied and the collider is disabled; the block above swaps the sprite for the mask
            // on the next Update.
            if (D1.activeInHierarchy && D2.activeInHierarchy && D3.activeInHierarchy && !isDead) {
                isDead = true;
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                GetComponent<Rigidbody2D>().AddForce(transform.up * 0.8f * jumpSpeed);
                GetComponent<BoxCollider2D>().enabled = false;
            }
            // Set again every frame, so an indicator hidden by a throw reappears on the next
            // Update.
            if (Chosen == 1) {
                Ch1.SetActive(true);
                Ch2.SetActive(false);
                Ch3.SetActive(false);
            }
            if (Chosen == 2) {
                Ch1.SetActive(false);
                Ch2.SetActive(true);
                Ch3.SetActive(false);
            }
            if (Chosen == 3) {
                Ch1.SetActive(false);
                Ch2.SetActive(false);
                Ch3.SetActive(true);
            }
            //where all the movement controls are (can be disabled by ded)
            if (Input.GetKey(moveRight) && !isDead) {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(1 * moveSpeed, 0));
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            if (Input.GetKey(moveLeft) && !isDead) {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-1 * moveSpeed, 0));
                transform.rotation = Quaternion.Euler(0, 180, 0);
            }
            if (Input.GetKeyDown(jump) && !isDead) {
                // A vertical speed near zero counts as standing on something.
                if (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.y) < 0.01f) {
                    GetComponent<Rigidbody2D>().AddForce(transform.up * jumpSpeed);
                }
            }
            // Holding the key repeats throws: the throw frame takes cooldown from 0 to 1 and the
            // step below to 2, it then rises by one per frame and resets after passing 50, so
            // throws are 50 frames apart.
            if (Input.GetKey(throwIt) && cooldown == 0 && !isDead) {

                if (Chosen == 1) {
                    Ch1.SetActive(false);
                    // Projectiles take the player's facing, which the move keys set to Y rotation
                    // 0 or 180.
                    Instantiate(T1, transform.position, transform.rotation);
                }
                if (Chosen == 2) {
                    Ch2.SetActive(false);
                    Instantiate(T2, transform.position, transform.rotation);
                }
                if (Chosen == 3) {
                    Ch3.SetActive(false);
                    Instantiate(T3, transform.position, transform.rotation);
                }
                cooldown++;
            }
            if (cooldown > 0) {
                cooldown++;
            }
            if (cooldown > 50) {
                cooldown = 0;
            }
        }
	}
	void OnTriggerEnter2D(Collider2D obj){
		if (obj.gameObject.name == "DESTROYER OF WORLDS") {
			//the deadliest platform in the game
			if (gameObject.name == "PlayerMedic(Clone)") {
				medDown = true;
			}
			if (gameObject.name == "PlayerPriest(Clone)") {
				priDown = true;
			}
		}

		//shows what organs are required for the respawn cooldown
		if (gameObject.name == "PlayerPriest(Clone)" && obj.GetComponent<Zombieee> () != null && obj.GetComponent<Zombieee> ().Danger == true) {
			// A dangerous zombie marks the Priest by its organs value and the Medic by its faith
			// value; other values mark nothing.
			if (obj.GetComponent<Zombieee> ().organs == 1) {
				D1.SetActive (true);
			}
			if (obj.GetComponent<Zombieee> ().organs == 2) {
				D2.SetActive (true);
			}
			if (obj.GetComponent<Zombieee> ().organs == 3) {
				D3.SetActive (true);
			}
		}
		if (gameObject.name == "PlayerMedic(Clone)" && obj.GetComponent<Zombieee> () != null && obj.GetComponent<Zombieee> ().Danger == true) {
			if (obj.GetComponent<Zombieee> ().faith == 1) {
				D1.SetActive (true);
			}
			if (obj.GetComponent<Zombieee> ().faith == 2) {
				D2.SetActive (true);
			}
			if (obj.GetComponent<Zombieee> ().faith == 3) {
				D3.SetActive (true);
			}
		}
	}

	void OnCollisionEnter2D(Collision2D obj){
		if (gameObject.name == "PlayerPriest(Clone)") {
			// A marker clears only while active, so each cure earns 3 points once; these
			// projectile names credit the Medic.
			if (obj.gameObject.name == "BrainThrow(Clone)" && D1.activeInHierarchy) {
				D1.SetActive (false);
				GameObject.Find ("GameController").GetComponent<GameController> ().MedicS = GameObject.Find ("GameController").GetComponent<GameController> ().MedicS + 3;
			}
			if (obj.gameObject.name == "EyeThrow(Clone)" && D2.activeInHierarchy) {
				D2.SetActive (false);
				GameObject.Find ("GameController").GetComponent<GameController> ().MedicS = GameObject.Find ("GameController").GetComponent<GameController> ().MedicS + 3;
			}
			if (obj.gameObject.name == "HeartThrow(Clone)" && D3.activeInHierarchy) {
				D3.SetActive (false);
				GameObject.Find ("GameController").GetComponent<GameController> ().MedicS = GameObject.Find ("GameController").GetComponent<GameController> ().MedicS + 3;
			}
		}
		if (gameObject.name == "PlayerMedic(Clone)") {
			if (obj.gameObject.name == "ChristThrow(Clone)" && D1.activeInHierarchy) {
				D1.SetActive (false);
				GameObject.Find ("GameController").GetComponent<GameController> ().PriestS = GameObject.Find ("GameController").GetComponent<GameController> ().PriestS + 3;
			}
			if (obj.gameObject.name == "JewThrow(Clone)" && D2.activeInHierarchy) {
				D2.SetActive (false);
				GameObject.Find ("GameController").GetComponent<GameController> ().PriestS = GameObject.Find ("GameController").GetComponent<GameController> ().PriestS + 3;
			}
			if (obj.gameObject.name == "MuslimThrow(Clone)" && D3.activeInHierarchy) {
				D3.SetActive (false);
				GameObject.Find ("GameController").GetComponent<GameController> ().PriestS = GameObject.Find ("GameController").GetComponent<GameController> ().PriestS + 3;
			}
		}
	}
}
