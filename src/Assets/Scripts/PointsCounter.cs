/*
 * Shows the shared points and wave number from Globals in a UI Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsCounter : MonoBehaviour {


	Globals g;
	public Text Sender;

	void Start () {
		g = FindObjectOfType (typeof(Globals)) as Globals;
	}
	
	void Update () {
		Sender.text = "Points: " + g.points + "\nWave: " + g.wave_number;
	}
}
