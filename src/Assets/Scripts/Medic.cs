using UnityEngine;

public class Medic : Move {
	//basically medic/priest changes the same except the assigned keys from key-binding
	void FixedUpdate () {
		// Re-read every physics step, so a rebinding takes effect during play.
		moveRight = keybinds.keyCodes["RM"];
		moveLeft = keybinds.keyCodes["LM"];
		jump = keybinds.keyCodes["JM"];
		throwIt = keybinds.keyCodes["SM"];
		first = keybinds.keyCodes["1M"];
		second = keybinds.keyCodes["2M"];
		third = keybinds.keyCodes["3M"];
	}
}
