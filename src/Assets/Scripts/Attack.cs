/*
 * Casts a ray of length Distance along its object's forward axis and sends Hurt to what it hits,
 * using the damage that Stats pushes in through Dammage_Change each frame. Players strike on left
 * click, and enemies strike whenever the player is in the ray.
 */
using UnityEngine;

public class Attack : MonoBehaviour {

	GameObject Sender;
	public int Distance = 2;
	int Dammage;
	RaycastHit Hit;
	float Delay;

	void Start () {
		Sender = gameObject;
	}

	void Dammage_Change(int ATK) {
		Dammage = ATK;
	}

	void Update ()  {
		if (Delay > 0) {
			// Delay drops by ten per second, so the 10 set after a hit blocks attacks for about
			// one second.
			Delay -= Time.deltaTime * 10;
		}

		if (Delay <= 0) {
			Ray NewRay = new Ray (Sender.transform.position, Sender.transform.forward);

			if (Sender.tag == "Player") {
				if (Input.GetMouseButtonDown (0)) {
					if (Physics.Raycast (NewRay, out Hit, Distance)) {
						if (Hit.collider.tag == "Enemy") {
							Hit.transform.SendMessage ("Hurt", Dammage);
							Delay = 10;
						}
						if (Hit.collider.tag == "Button") {
							Hit.transform.SendMessage ("Activate",Dammage);
							Sender.transform.SendMessage ("Heal");
						}
					}
				}
			}

			if (Sender.tag == "Enemy") {
				if (Physics.Raycast (NewRay, out Hit, Distance)) {
					if (Hit.collider.tag == "Player") {
						Hit.transform.SendMessage ("Hurt", Dammage);
						Delay = 10;
					}
				}
			}
		}
	}
}
