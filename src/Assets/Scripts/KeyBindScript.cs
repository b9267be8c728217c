/*
 * Keeps all fourteen key bindings for both players in one dictionary, loading each from
 * PlayerPrefs with a default and showing it on a label. A settings button calls ChangeKey to arm
 * itself. OnGUI then stores the next key event in the dictionary under that button's name, and
 * SaveKeys writes every entry back to PlayerPrefs. Medic and Priest read the dictionary every
 * physics step, so a rebind takes effect before it is saved.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class KeyBindScript : MonoBehaviour
{
	//allows key-binding controls, and saves it as a preference so it isnt annoying
	public Text MJ;
	public Text MR;
	public Text ML;
	public Text M1;
	public Text M2;
	public Text M3;
	public Text MS;
	public Text PJ;
	public Text PR;
	public Text PL;
	public Text P1;
	public Text P2;
	public Text P3;
	public Text PS;
	/// <summary>
	/// Keys pair an action letter (J, R, L, 1, 2, 3, S) with M or P for the player; the rebinding
	/// buttons must carry exactly these names.
	/// </summary>
	public Dictionary<string, KeyCode> keyCodes = new Dictionary<string, KeyCode>();

	private GameObject currentKey;
	private Color normal = Color.white;
	private Color selected = Color.red;

	// Use this for initialization
	void Start ()
	{
		// Enum.Parse throws if a stored preference is not a KeyCode name.
		keyCodes.Add("JM", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("JM", "UpArrow")));
		keyCodes.Add("RM", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("RM", "RightArrow")));
		keyCodes.Add("LM", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("LM", "LeftArrow")));
		keyCodes.Add("1M", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("1M", "J")));
		keyCodes.Add("2M", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("2M", "K")));
		keyCodes.Add("3M", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("3M", "L")));
		keyCodes.Add("SM", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("SM", "Space")));

		keyCodes.Add("JP", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("JP", "W")));
		keyCodes.Add("RP", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("RP", "D")));
		keyCodes.Add("LP", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("LP", "A")));
		keyCodes.Add("1P", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("1P", "Alpha1")));
		keyCodes.Add("2P", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("2P", "Alpha2")));
		keyCodes.Add("3P", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("3P", "Alpha3")));
		keyCodes.Add("SP", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("SP", "LeftControl")));

		MJ.text = keyCodes ["JM"].ToString ();
		MR.text = keyCodes ["RM"].ToString ();
		ML.text = keyCodes ["LM"].ToString ();
		M1.text = keyCodes ["1M"].ToString ();
		M2.text = keyCodes ["2M"].ToString ();
		M3.text = keyCodes ["3M"].ToString ();
		MS.text = keyCodes ["SM"].ToString ();

		PJ.text = keyCodes ["JP"].ToString ();
		PR.text = keyCodes ["RP"].ToString ();
		PL.text = keyCodes ["LP"].ToString ();
		P1.text = keyCodes ["1P"].ToString ();
		P2.text = keyCodes ["2P"].ToString ();
		P3.text = keyCodes ["3P"].ToString ();
		PS.text = keyCodes ["SP"].ToString ();
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void OnGUI()
	{
		if (currentKey != null)
		{
			Event e = Event.current;
			// The KeyCode.None check discards events that carry no key, such as mouse clicks.
			if ((e.isKey || e.shift || e.alt || e.command || e.control) && e.keyCode != KeyCode.None)
			{
				// Indexing adds a new entry if the button name is not an existing key, and
				// SaveKeys would then store it too.
				keyCodes[currentKey.name] = e.keyCode;
				// The button's first child must hold its label Text.
				currentKey.transform.GetChild(0).GetComponent<Text>().text = e.keyCode.ToString();
				currentKey.GetComponent<Image>().color = normal;
				currentKey = null;
			}
		}
	}

	public void ChangeKey(GameObject clicked)
	{
		// Un-highlights the previously armed button, so only the latest click is red and waiting
		// for a key.
		if (currentKey != null)
		{
			currentKey.GetComponent<Image>().color = normal;
		}
		currentKey = clicked;
		currentKey.GetComponent<Image>().color = selected;
	}

	public void SaveKeys()
	{
		foreach (var key in keyCodes)
		{
			PlayerPrefs.SetString(key.Key, key.Value.ToString()); 
		}
		PlayerPrefs.Save();
		Debug.Log(PlayerPrefs.GetString("JM"));
	}
}
