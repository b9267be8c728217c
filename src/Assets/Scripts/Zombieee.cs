/*
 * Drives a single zombie: Start rolls a random faith and organ value and shows the matching pair
 * of icon children, and Update pushes it sideways in bursts while the GameController is not
 * paused. A collision with a thrown object whose name matches either value makes it harmless, sets
 * capped so it is scored once, and adds to PriestS or MedicS. Throwable reads the same faith and
 * organs fields to end its own flight early on a match. Touching either named trigger object
 * removes the zombie and lowers the controller's limit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class Zombieee : MonoBehaviour
{
    public int movedel;
    public int faith;
    public int organs;
    public bool Danger;
    /// <summary>
    /// Set only by a faith match; from then on Update lifts the zombie every unpaused frame.
    /// </summary>
    bool saved;
    /// <summary>
    /// Once true, neither scoring branch in OnCollisionEnter2D runs again, so each zombie adds to
    /// at most one score, and only once.
    /// </summary>
    bool capped;
    public GameObject Brain;
    public GameObject Eye;
    public GameObject Heart;
    public GameObject Christ;
    public GameObject Jew;
    public GameObject Muslim;
    public GameObject Human;
    public GameObject Divine;
    // Start is called before the first frame update
    void Start()
    {
        movedel = 0;
        // The int overload of Range excludes its upper bound, so both values fall in 1 to 3 and
        // exactly one of the nine blocks below applies.
        faith = UnityEngine.Random.Range(1, 4);
        organs = UnityEngine.Random.Range(1, 4);
        Danger = true;
        // Human stays hidden until the medic branch in OnCollisionEnter2D reveals it.
        Human.SetActive(false);
        capped = false;

        //This is the faith and organs combinations that you'll see above zombie:

        if (faith == 1&&organs == 1)
        {
            Brain.SetActive(true);
            Eye.SetActive(false);
            Heart.SetActive(false);
            Christ.SetActive(true);
            Jew.SetActive(false);
            Muslim.SetActive(false);
        }
        if (faith == 2&&organs == 1)
        {
            Brain.SetActive(true);
            Eye.SetActive(false);
            Heart.SetActive(false);
            Christ.SetActive(false);
            Jew.SetActive(true);
            Muslim.SetActive(false);
        }
        if (faith == 3&&organs == 1)
        {
            Brain.SetActive(true);
            Eye.SetActive(false);
            Heart.SetActive(false);
            Christ.SetActive(false);
            Jew.SetActive(false);
            Muslim.SetActive(true);
        }
        if (faith == 1 && organs == 2)
        {
            Brain.SetActive(false);
            Eye.SetActive(true);
            Heart.SetActive(false);
            Christ.SetActive(true);
            Jew.SetActive(false);
            Muslim.SetActive(false);
        }
        if (faith == 2 && organs == 2)
        {
            Brain.SetActive(false);
            Eye.SetActive(true);
            Heart.SetActive(false);
            Christ.SetActive(false);
            Jew.SetActive(true);
            Muslim.SetActive(false);
        }
        if (faith == 3 && organs == 2)
        {
            Brain.SetActive(false);
            Eye.SetActive(true);
            Heart.SetActive(false);
            Christ.SetActive(false);
            Jew.SetActive(false);
            Muslim.SetActive(true);
        }
        if (faith == 1 && organs == 3)
        {
            Brain.SetActive(false);
            Eye.SetActive(false);
            Heart.SetActive(true);
            Christ.SetActive(true);
            Jew.SetActive(false);
            Muslim.SetActive(false);
        }
        if (faith == 2 && organs == 3)
        {
            Brain.SetActive(false);
            Eye.SetActive(false);
            Heart.SetActive(true);
            Christ.SetActive(false);
            Jew.SetActive(true);
            Muslim.SetActive(false);
        }
        if (faith == 3 && organs == 3)
        {
            Brain.SetActive(false);
            Eye.SetActive(false);
            Heart.SetActive(true);
            Christ.SetActive(false);
            Jew.SetActive(false);
            Muslim.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (!GameObject.Find("GameController").GetComponent<GameController>().paused)
        {
            // Counts unpaused frames; the push fires when the counter reaches 61, after which it
            // restarts from 0, so one burst about every 61 frames.
            movedel = movedel + 1;
            if (movedel > 60)
            {
                this.GetComponent<Rigidbody2D>().AddForce(transform.right * 250);
                movedel = 0;

            }

            //Creates Divine object if zombie is saved
            if (saved)
            {
                // Force is added on every unpaused frame while saved, so the zombie keeps
                // accelerating upward.
                this.GetComponent<Rigidbody2D>().AddForce(transform.up * 100);
                // The collider doubles as a once-only flag: it is still on in the first saved
                // frame, so Divine is spawned once, then the collider is switched off below.
                if (this.GetComponent<BoxCollider2D>().enabled)
                {
                    Instantiate(Divine, transform.position, Quaternion.Euler(0, 0, 0));
                }
                this.GetComponent<BoxCollider2D>().enabled = false;
            }
        }
    }

    //This triggers when character touches another collider. E.g wall, particle
    void OnCollisionEnter2D(Collision2D obj)
    {
        //This is how zombies reverse their direction
        if (obj.gameObject.tag=="wall"){
            // Turning 180 degrees about Y flips transform.right, which the periodic push in Update
            // uses, so the zombie walks back the other way.
            transform.Rotate(0f, 180f, 0f);      
        }

        if (!capped)
        {
            // Priest match: a ChristThrow, JewThrow or MuslimThrow clone whose faith value 1, 2 or
            // 3 equals this zombie's faith.
            if (obj.gameObject.name == "ChristThrow(Clone)" && faith == 1 || obj.gameObject.name == "JewThrow(Clone)" && faith == 2 || obj.gameObject.name == "MuslimThrow(Clone)" && faith == 3)
            {
                Danger = false;
                saved = true;
                capped = true; 
                GameObject.Find("GameController").GetComponent<GameController>().PriestS = GameObject.Find("GameController").GetComponent<GameController>().PriestS + 1;
                Debug.Log("Priest Score: " + GameObject.Find("GameController").GetComponent<GameController>().PriestS);
            }
        }
        
        // Checked again because the priest branch may have just set capped; a throw's name can
        // match only one of the two branches anyway.
        if (!capped)
        {
            if (obj.gameObject.name == "BrainThrow(Clone)" && organs == 1 || obj.gameObject.name == "EyeThrow(Clone)" && organs == 2 || obj.gameObject.name == "HeartThrow(Clone)" && organs == 3)
            {
                // Medic match turns the zombie into its Human child in place: sprite and organ
                // icons hidden, faith icons left as set in Start, and the collider off so nothing
                // collides with it any more.
                this.GetComponent<SpriteRenderer>().enabled = false;
                Human.SetActive(true);
                Brain.SetActive(false);
                Eye.SetActive(false);
                Heart.SetActive(false);
                Danger = false;
                capped = true;
                this.GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("GameController").GetComponent<GameController>().MedicS = GameObject.Find("GameController").GetComponent<GameController>().MedicS + 1;
                Debug.Log("Medic Score: " + GameObject.Find("GameController").GetComponent<GameController>().MedicS);
            }
        }

        }
        void OnTriggerEnter2D(Collider2D obj)
        {
        if (obj.gameObject.name == "DESTROYER OF WORLDS" || obj.gameObject.name == "DESTROYER OF WORLDS (1)")
        {
            // Each zombie that reaches either named trigger takes one from limit before it is
            // destroyed, whether or not the game is paused.
            GameObject.Find("GameController").GetComponent<GameController>().limit = GameObject.Find("GameController").GetComponent<GameController>().limit - 1;
            Destroy(this.gameObject);
        }
    }
}
