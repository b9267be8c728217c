/*
 * Builds a randomised arena in Start, then referees the Medic and the Priest each frame. Start
 * places platforms and graves within fixed ranges, keeps the two lowest spawn platforms in x5/y5
 * and x6/y6, and spawns both players beside them. Update finds the players by their clone names
 * and reads the flags that Move sets. It respawns fallen players at a one-point cost, toggles
 * pause through Time.timeScale, refreshes the labels and turns on snow layers from a frame
 * counter. Move adds to PriestS and MedicS directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	//lays out the platforms and graves, tracks both player scores, pausing and the end of the game

	public int PriestS;
	public int MedicS;
	public bool paused;
	public bool ended;
	/// <summary>
	/// Lower-left (x5, y5) and lower-right (x6, y6) platform positions, kept as fields because
	/// Update respawns the Medic and the Priest relative to them.
	/// </summary>
	public float x5;
	public float y5;
	public float x6;
	public float y6;

	public GameObject youDied;
	public GameObject gamePaused;
	public int limit;
	public Text unsavedLimit;
	public GameObject Priest;
	public GameObject Medic;
	public Text PS;
	public Text MS;
	/// <summary>
	/// Frame counter behind the snow layers; it rises by one per Update and stops at 2500.
	/// </summary>
	public int AddEmiter;
	public GameObject snow1;
	public GameObject snow2;
	public GameObject snow3;
	public GameObject snow4;
	public GameObject platform1;
	public GameObject platform2;
	public GameObject platform3;
	public GameObject platform4;
	public GameObject grave;

	void Start () {
		paused = false;
		ended = false;
		youDied.SetActive (false);
		gamePaused.SetActive (false);
		limit = 50;
		PriestS = 0;
		MedicS = 0;
		AddEmiter = 0;
		snow1.gameObject.SetActive (true);
		snow2.gameObject.SetActive (false);
		snow3.gameObject.SetActive (false);
		snow4.gameObject.SetActive (false);

		//makes extra platforms and graves randomly, based on the hardcoded platform in mapmanager
		float x1 = Random.Range (-12.05f, -9.25f);
		float y1 = Random.Range (6.25f, 3.25f);
		Instantiate (platform2, new Vector3 (x1, y1, 0), Quaternion.identity);
		Instantiate (grave, new Vector3 (x1 + Random.Range (-2f, 2f), y1 + 1.95f, 0), Quaternion.identity);

		float x2 = Random.Range (12.05f, 9.25f);
		float y2 = Random.Range (6.25f, 3.25f);
		Instantiate (platform2, new Vector3 (x2, y2, 0), Quaternion.identity);
		Instantiate (grave, new Vector3 (x2 + Random.Range (-2f, 2f), y2 + 1.95f, 0), Quaternion.identity);

		// Integer Random.Range excludes the upper bound, so this is 1, 2 or 3: 1 puts a grave on
		// the left platform only, 2 on the right only, 3 on both.
		int randomizer1 = Random.Range (1, 4);
		float x3 = Random.Range (-12.05f, -9.25f);
		float y3 = Random.Range (1.25f, -2.55f);
		Instantiate (platform3, new Vector3 (x3, y3, 0), Quaternion.identity);
		if (randomizer1 == 1 || randomizer1 == 3) {
			Instantiate (grave, new Vector3 (x3 + Random.Range (-2f, 2f), y3 + 1.95f, 0), Quaternion.identity);
		}

		float x4 = Random.Range (12.05f, 9.25f);
		float y4 = Random.Range (1.25f, -2.55f);
		Instantiate (platform3, new Vector3 (x4, y4, 0), Quaternion.identity);
		if (randomizer1 == 2 || randomizer1 == 3) {
			Instantiate (grave, new Vector3 (x4 + Random.Range (-2f, 2f), y4 + 1.95f, 0), Quaternion.identity);
		}
		int randomizer2 = Random.Range (1, 4);
		//makes the medic and priest on their respective random platform
		x5 = Random.Range (-7.25f, -5.25f);
		y5 = Random.Range (-8.25f, -5.25f);
		Instantiate (platform2, new Vector3 (x5, y5, 0), Quaternion.identity);
		if (randomizer2 == 1 || randomizer2 == 3) {
			Instantiate (grave, new Vector3 (x5 + Random.Range (-2f, 2f), y5 + 1.95f, 0), Quaternion.identity);
		}
		x6 = Random.Range (7.25f, 5.25f);
		y6 = Random.Range (-8.25f, -5.25f);
		Instantiate (platform2, new Vector3 (x6, y6, 0), Quaternion.identity);
		if (randomizer2 == 2 || randomizer2 == 3) {
			Instantiate (grave, new Vector3 (x6 + Random.Range (-2f, 2f), y6 + 1.95f, 0), Quaternion.identity);
		}
		// Priest starts 2 units right of the right platform and the Medic 2 units left of the left
		// one, 0.5 up; respawns use the same x offsets but 2.5 up.
		Instantiate (Priest, new Vector3 (x6 + 2, y6 + 0.5f, 0), Quaternion.identity);
		Instantiate (Medic, new Vector3 (x5 - 2, y5 + 0.5f, 0), Quaternion.identity);
		float x7 = Random.Range (-3.25f, 3.25f);
		float y7 = Random.Range (-4.25f, -2.25f);
		Instantiate (platform4, new Vector3 (x7, y7, 0), Quaternion.identity);
	}

	void Update () {
		//makes characters respawn on their respective place if they go too far down
		if (GameObject.Find("PlayerPriest(Clone)").GetComponent<Priest>().priDown) {
			// Instantiate appends "(Clone)" to prefab names, so these lookups match the players
			// spawned in Start; clearing priDown stops the penalty repeating next frame.
			GameObject.Find ("PlayerPriest(Clone)").transform.position = new Vector3 (x6 + 2, y6 + 2.5f, 0);
			GameObject.Find ("PlayerPriest(Clone)").GetComponent<Priest> ().priDown = false;
			PriestS--;
		}
		if (GameObject.Find("PlayerMedic(Clone)").GetComponent<Medic>().medDown) {
			GameObject.Find ("PlayerMedic(Clone)").transform.position = new Vector3 (x5 - 2, y5 + 2.5f, 0);
			GameObject.Find ("PlayerMedic(Clone)").GetComponent<Medic> ().medDown = false;
			MedicS--;
		}
		//all these are updates regarding pausing and score and the snow based on time
		if (paused) {
			Debug.Log ("paused");
			//allows pause screen with a control checklist
			Time.timeScale = 0;
			// Update still runs at timeScale 0 while physics and FixedUpdate stop, which is why
			// the Escape toggle below can unpause.
			gamePaused.SetActive (true);
		} else {
			Time.timeScale = 1;
			gamePaused.SetActive (false);
		}
		// Pausing is refused once ended, so the end screen cannot be covered by the pause screen.
		if (!ended && Input.GetKeyDown (KeyCode.Escape)) {
			if (!paused) {
				paused = true;
			} else {
				paused = false;
			}
		}
		if (ended) {
			//you died screen and score when you get 0 limit or either character is damned
			youDied.SetActive (true);
		}
		if (!ended) {
			PS.text = "Priest score: " + PriestS;
			MS.text = "Medic score: " + MedicS;
			unsavedLimit.text = "Unsaved limit: " + limit;
		}
		if (AddEmiter < 2500) {
			AddEmiter++;
		}
		// At 60 frames per second the second, third and fourth snow layers appear after about 17,
		// 30 and 40 seconds.
		if (AddEmiter >= 1000) {
			snow2.gameObject.SetActive (true);
		}
		if (AddEmiter >= 1800) {
			snow3.gameObject.SetActive (true);
		}
		if (AddEmiter >= 2400) {
			snow4.gameObject.SetActive (true);
		}
		if (limit <= 0) {
			ended = true;
			Debug.Log ("YOU LOST LOSER!");
		}
		// isDead is set by Move when all three of a player's D markers are active.
		if (GameObject.Find ("PlayerMedic(Clone)").GetComponent<Medic> ().isDead || GameObject.Find ("PlayerPriest(Clone)").GetComponent<Priest> ().isDead) {
			Debug.Log ("umar");
			ended = true;
		}
	}

	public void BackMenu() {
		//for pause buttons since one is main menu
		Application.LoadLevel (0);
	}
}
