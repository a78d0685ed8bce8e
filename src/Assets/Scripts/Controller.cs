/*
 * Moves its object with a CharacterController: a grounded player walks along the input axes in
 * local space and can jump, a grounded enemy walks forward, and gravity pulls both down.
 */
using UnityEngine;

public class Controller : MonoBehaviour {

	GameObject Sender;
	private Vector3 MoveDirection = Vector3.zero;
	public float Speed = 6.0F;
	public float JumpSpeed = 8.0F;
	public float Gravity = 20.0F;

	void Start () {
		Sender = gameObject;
	}

	void Update()
	{
		CharacterController controller = GetComponent<CharacterController> ();
		if (controller.isGrounded && Sender.tag == "Player") {
			MoveDirection = new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
			MoveDirection = transform.TransformDirection (MoveDirection);
			MoveDirection *= Speed;
			if (Input.GetButton ("Jump"))
				MoveDirection.y = JumpSpeed;
			    
		}

		if (controller.isGrounded && Sender.tag == "Enemy") {
			MoveDirection = Sender.transform.forward;
			MoveDirection *= Speed;

		}

		// MoveDirection persists between frames and is reset only when grounded, so vertical speed
		// keeps falling while airborne.
		MoveDirection.y -= Gravity * Time.deltaTime;
		controller.Move (MoveDirection * Time.deltaTime);
	}
}
