/*
 * Holds the shared points total and the current wave number that other scripts read and change.
 */
using UnityEngine;

public class Globals : MonoBehaviour {

	public int points;
	public int wave_number=1;

	void Start () {
	
	}
}
