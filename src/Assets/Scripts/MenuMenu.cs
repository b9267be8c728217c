/*
 * Runs the main menu: a frame counter types out the title letter by letter while sliding it into
 * place, then reveals the four buttons one by one. Each panel's visibility follows one of four
 * flags that Update copies onto it every frame, so the button handlers only set flags. Escape
 * returns to the main panel and Space starts the game from any panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MenuMenu : MonoBehaviour {
	//main menu lol
	public GameObject MenuUI;
	public GameObject ControlsUI;
	public GameObject CreditsUI;
	public GameObject PlayUI;
	public int intro;
	public Text Title;
	public bool menued;
	public bool controled;
	public bool almostPlayed;
	public bool credited;
	public GameObject PlayButton;
	public GameObject ControlsButton;
	public GameObject CreditsButton;
	public GameObject QuitButton;

	void Start () {
		menued = true;
		controled = false;
		intro = 0;
		PlayButton.SetActive (false);
		ControlsButton.SetActive (false);
		CreditsButton.SetActive (false);
		QuitButton.SetActive (false);
		// Pushes the title 220 units right; Update moves it back 2 per frame for 110 frames,
		// exactly 220, so it ends where the scene placed it.
		Title.transform.Translate (220, 0, 0);
	}

	void Update () {
		//basically constantly prints FROZEN HEARTS over and over to make it look like its scrolling
		if (intro < 190) {
			intro++;
		}
		if (intro > 0 && intro < 10) {
			Title.text = "F";
		}
		if (intro >= 10 && intro < 20) {
			Title.text = "FR";
		}
		if (intro >= 20 && intro < 30) {
			Title.text = "FRO";
		}
		if (intro >= 30 && intro < 40) {
			Title.text = "FROZ";
		}
		if (intro >= 40 && intro < 50) {
			Title.text = "FROZE";
		}
		if (intro >= 50 && intro < 60) {
			Title.text = "FROZEN";
		}
		if (intro >= 60 && intro < 70) {
			Title.text = "FROZEN H";
		}
		if (intro >= 70 && intro < 80) {
			Title.text = "FROZEN HE";
		}
		if (intro >= 80 && intro < 90) {
			Title.text = "FROZEN HEA";
		}
		if (intro >= 90 && intro < 100) {
			Title.text = "FROZEN HEAR";
		}
		if (intro >= 100 && intro < 110) {
			Title.text = "FROZEN HEART";
		}
		if (intro >= 110) {
			Title.text = "FROZEN HEARTS";
		}

		//constantly moves text to make it look like FROZEN HEARTS is scrolling
		if (intro < 110) {
			Title.transform.Translate (-2, 0, 0);
		}

		//constantly adds button objects slowly
		if (intro > 120) {
			// Buttons appear on frames 121, 141, 161 and 181, twenty frames apart.
			PlayButton.SetActive (true);
		}
		if (intro > 140) {
			ControlsButton.SetActive (true);
		}
		if (intro > 160) {
			CreditsButton.SetActive (true);
		}
		if (intro > 180) {
			QuitButton.SetActive (true);
		}

		//keyboard shortcuts to go back and play
		if (Input.GetKeyDown (KeyCode.Escape)) {
			menued = true;
			controled = false;
			credited = false;
			almostPlayed = false;
		}
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Loads the same scene index that Play loads.
            Application.LoadLevel(1);
        }

        //opens one of the menus
        if (menued) {
			MenuUI.SetActive (true);
		} else {
			MenuUI.SetActive (false);
		}
		if (controled) {
			ControlsUI.SetActive (true);
		} else {
			ControlsUI.SetActive (false);
		}
		if (credited) {
			CreditsUI.SetActive (true);
		} else {
			CreditsUI.SetActive (false);
		}
		if (almostPlayed) {
			PlayUI.SetActive (true);
		} else {
			PlayUI.SetActive (false);
		}
	}

	public void OnBoard() {
		menued = false;
		almostPlayed = true;
	}

	public void Play() {
		Application.LoadLevel (1);
	}

    public void QuitMain()
    {
        Application.Quit();
    }

	public void BackMenu() {
		menued = true;
		controled = false;
		almostPlayed = false;
		credited = false;
	}

	public void Credits() {
		menued = false;
		credited = true;
	}

	/// <summary>
	/// Clears only menued, which is enough from the main panel, where the other flags are already
	/// false.
	/// </summary>
	public void ControlsEditor() {
		controled = true;
		menued = false;
	}
}
