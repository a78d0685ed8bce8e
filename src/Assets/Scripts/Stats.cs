/*
 * Holds health and combat values for a player or enemy and sends ATK to Attack each frame. It
 * applies Hurt with defence reduction, and on death it destroys an enemy and awards Cost points,
 * or quits for the player.
 */
using UnityEngine;

public class Stats : MonoBehaviour {

	GameObject Sender;
	public int HP = 10, MaxHP=10;
	public int ATK=1;
	public int def;
	public int Cost=1;
	RaycastHit Hit;
	Globals g;

	void Start () {
		g = FindObjectOfType (typeof(Globals)) as Globals;
		Sender = gameObject;
	}
	
	void Update() {
		Sender.transform.SendMessage ("Dammage_Change", ATK);
		if (Sender.tag == "Player" && Input.GetMouseButtonDown (1)) {
			ATK += 1;
		}
	}

	void Hurt(int Dammage) {
		// Each def point removes a tenth of the damage in integer maths, with a floor of 1. For
		// example, 5 damage at def 3 loses 15/10 = 1, leaving 4.
		Dammage -= Dammage * def / 10;
		if (Dammage < 1)
			Dammage = 1;
		HP -= Dammage;
		if (HP <= 0) {
			Die ();
		}
	}

	void Die() {
		if (Sender.tag == "Enemy") {
			Destroy (Sender);
			g.points += Cost;
		}
		if (Sender.tag == "Player") {
			Application.Quit ();
		}
	}

	public void NewEnemy() {
		HP += 1;
		ATK += 1;
	}

	void Heal() {
		HP = MaxHP;
	}
}
