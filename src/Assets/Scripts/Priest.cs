/*
 * Fills the keys inherited from Move with the Priest's P-suffixed bindings every physics step.
 */
using UnityEngine;

public class Priest : Move {
	void FixedUpdate () {
		moveRight = keybinds.keyCodes["RP"];
		moveLeft = keybinds.keyCodes["LP"];
		jump = keybinds.keyCodes["JP"];
		throwIt = keybinds.keyCodes["SP"];
		first = keybinds.keyCodes["1P"];
		second = keybinds.keyCodes["2P"];
		third = keybinds.keyCodes["3P"];
	}
}
