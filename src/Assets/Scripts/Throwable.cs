using UnityEngine;

public class Throwable : MonoBehaviour
{
    int delay;
    public GameObject blood;
    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<CircleCollider2D>().enabled = false;
        this.GetComponent<Rigidbody2D>().AddForce(transform.up * 250);
        this.GetComponent<Rigidbody2D>().AddForce(transform.right * 750);
        delay = 0;
    }

    // Update is called once per frame
    void Update()
    {
        delay = delay + 1;
        // The collider stays off for the first three Update calls and is turned on at the fourth.
        if (delay > 3)
        {
            this.GetComponent<CircleCollider2D>().enabled = true;
        }
        if (delay > 100)
        {
            Instantiate(blood, transform.position-1f*transform.up, Quaternion.Euler(0,-180,-180));
            Destroy(gameObject);
        }
        
    }

    //Triggers when the particle hits a zombie and shortens its life depending on the thrown type and the zombie's organ type
    void OnTriggerEnter2D(Collider2D obj)
    {
        // && binds tighter than ||, so each clone name pairs only with its own organ or faith
        // check. Names carry the "(Clone)" suffix that Instantiate adds.
        if (obj.GetComponent<Zombieee>() != null && (gameObject.name == "BrainThrow(Clone)" && obj.GetComponent<Zombieee>().organs==1 || gameObject.name == "EyeThrow(Clone)" && obj.GetComponent<Zombieee>().organs == 2 || gameObject.name == "HeartThrow(Clone)" && obj.GetComponent<Zombieee>().organs == 3 || gameObject.name == "ChristThrow(Clone)" && obj.GetComponent<Zombieee>().faith == 1 || gameObject.name == "JewThrow(Clone)" && obj.GetComponent<Zombieee>().faith == 2 || gameObject.name == "MuslimThrow(Clone)" && obj.GetComponent<Zombieee>().faith == 3))
        {
            // From 97 it takes four more Update calls to pass 100, so the blood spawns and the
            // object is destroyed shortly after a match.
            delay = 97;
        }
    }
}
