/*
 * Plays one of four zombie clips, picked at random, every 39 frames on this object's AudioSource.
 * Three methods play the death, conversion and raise clips at full volume on their own sources.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SoundManager : MonoBehaviour {
	//most all unused but kept for safekeeping of having sounds without bgm

	public AudioSource playerSound;
	public AudioClip Death;

	public AudioSource zombieConvert;
	public AudioClip Convertion;

	public AudioSource zombieRaise;
	public AudioClip Raise;

	public AudioSource backTheme;
	public AudioClip Theme;

	public AudioSource zombieSounds;
	public AudioClip zombie1;
	public AudioClip zombie2;
	public AudioClip zombie3;
	public AudioClip zombie4;

	public int zombieRandomizer;
	public int countDown;

	// Use this for initialization
	void Start () {
		zombieRandomizer = Random.Range (1, 5);
		countDown = 40;
		// Replaces any source assigned in the inspector with the one on this object.
		zombieSounds = GetComponent<AudioSource> ();
	}

	// Update is called once per frame
	void Update () {
		countDown--;
		if (zombieRandomizer == 1) {
			zombieSounds.clip = zombie1;
		}
		if (zombieRandomizer == 2) {
			zombieSounds.clip = zombie2;
		}
		if (zombieRandomizer == 3) {
			zombieSounds.clip = zombie3;
		}
		if (zombieRandomizer == 4) {
			zombieSounds.clip = zombie4;
		}

		// From 40, dropping one per frame, the count reaches 1 after 39 frames; the next clip is
		// drawn only after playing, from 1 to 4 because Random.Range excludes 5.
		if (countDown <= 1) {
			Debug.Log ("inif");
			zombieSounds.PlayOneShot (zombieSounds.clip);
			countDown = 40;
			zombieRandomizer = Random.Range (1, 5);
		}
	}
	public void PlayerDeath(){
		playerSound.PlayOneShot(Death, 1f);
	}

	public void ZombieConvert() {
		zombieConvert.PlayOneShot (Convertion, 1f);

	}
	public void ZombieRaise() {
		zombieRaise.PlayOneShot (Raise, 1f);
	}
}
