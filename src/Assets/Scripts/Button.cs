/*
 * Spawns one Unit at Position on start, and after each Activate spawns wave_number more, one
 * second apart, after raising the wave and calling NewEnemy on S.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Button : MonoBehaviour {

	public Transform Position;
	public Vector3 Wave;
	public Stats S;
	public GameObject Unit;
	Globals g;
	int z_left=1;
	public bool EW;

	void Start () {
		g = FindObjectOfType (typeof(Globals)) as Globals;
		Instantiate (Unit, Position.position, Quaternion.identity);
	}

	void Activate(){
		S.NewEnemy ();
		g.wave_number++;
		EW = false;
		z_left = g.wave_number;
		StartCoroutine (CD());
	}

	void Repeat(){
		StartCoroutine (CD ());
	}

	IEnumerator CD(){
		yield return new WaitForSeconds (1);
		if (EW == false) {
			Instantiate (Unit, Position.position, Quaternion.identity);
			z_left -= 1;
			// For wave 3, z_left starts at 3, so three units appear a second apart before EW stops
			// the chain.
			if (z_left == 0) {
				EW = true;
			}
			Repeat();
		}
	}
}
