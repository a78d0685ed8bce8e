/*
 * Writes the linked Stats' HP, maximum HP, defence and attack into a UI Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HPCounter : MonoBehaviour {

	public Stats Player;
	public Text Sender;

	void Start () {
	
	}

	void Update () {
		Sender.text = "HP: " + Player.HP + "\\" + Player.MaxHP + "\nDef: " + Player.def + "\nAtk: " + Player.ATK;
	}
}
