/*
 * Turns its object. The player pitches and yaws in proportion to the mouse's offset from the
 * screen centre, an enemy faces the player, and roll is then cleared.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {

	GameObject Sender;
	Vector3 MousePossition;
	public float sensivity=10;
	float MyAnglex;
	float MyAngley;

	void Start () {
		Sender = gameObject;
	}
	
	void Update () {
		MousePossition = Input.mousePosition;
	}

	void FixedUpdate() {
		MyAngley = 0;
		MyAnglex=0;
		if (Sender.tag == "Player") {
			// With the cursor at the centre the turn is zero. With sensivity 10 and the cursor at
			// the right edge, (width - width/2)/width is 0.5, so the player yaws 5 degrees per
			// physics step.
			MyAnglex = sensivity * ((MousePossition.x - Screen.width / 2) / Screen.width);
			MyAngley = sensivity * ((MousePossition.y - Screen.height / 2) / Screen.height);
			Sender.transform.Rotate (-MyAngley, MyAnglex, 0, Space.Self);
		}

		if (Sender.tag == "Enemy") {
			GameObject Player = GameObject.FindWithTag ("Player");
			MyAnglex = 100 * (Player.transform.position.x - Sender.transform.position.x);
			MyAnglex = 100 * (Player.transform.position.y - Sender.transform.position.y);
			transform.LookAt (Player.transform);
		}
		Sender.transform.rotation = Quaternion.Euler (Sender.transform.rotation.eulerAngles.x, Sender.transform.rotation.eulerAngles.y, 0);
	}
}
