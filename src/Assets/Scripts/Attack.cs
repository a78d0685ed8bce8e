using UnityEngine;

public class Attack : MonoBehaviour {

	GameObject Sender;
	public int Distance = 2;
	int Dammage;
	RaycastHit Hit;
	float Value;

	void Start () {
		Sender = gameObject;
	}

	void Dammage_Change(int ATK) {
		Dammage = ATK;
	}

	void Update ()  {
		if (Value > 0) {
			Value -= Time.deltaTime * 10;
		}

		if (Value <= 0) {
			Ray NewRay = new Ray (Sender.transform.position, Sender.transform.forward);

			if (Sender.tag == "Player") {
				if (Input.GetMouseButtonDown (0)) {
					if (Physics.Raycast (NewRay, out Hit, Distance)) {
						if (Hit.collider.tag == "Enemy") {
							Hit.transform.SendMessage ("Hurt", Dammage);
							Value = 10;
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
						Value = 10;
					}
				}
			}
		}
	}
}
