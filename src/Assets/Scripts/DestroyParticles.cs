using UnityEngine;

public class DestroyParticles : MonoBehaviour {
	//this attached to brain/eye/tongue when it hits and destroys it shortly afterwards
	public int delay;
	// Use this for initialization
	void Start () {
		delay = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Counts frames, not seconds, so the object is removed on its 21st frame.
		++delay;
		if(delay>20){
			Destroy(gameObject);
		}
	}
}
