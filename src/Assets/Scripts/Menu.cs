/*
 * Escape toggles a pause that freezes time through Time.timeScale. While paused, buttons resume
 * play, spend Globals points on attack, defence or max HP, or load the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

	public float timer;
	public bool ispause;
	public bool guipause;
	public Stats S;
	private int HPCost=1, AttackCost=1, DeffenceCost=100;
	Globals G;

	void Start () 
	{
		G = FindObjectOfType (typeof(Globals)) as Globals;
	}

	void Update () 
	{
		// This runs before timer is updated below, so a pause change reaches timeScale one frame
		// later.
		Time.timeScale = timer;

		if (Input.GetKeyDown (KeyCode.Escape) && !ispause)
		{
			ispause = true;
		} 
		else if (Input.GetKeyDown (KeyCode.Escape) && ispause) 
		{
			ispause = false;
		}


		if (ispause)
		{
			timer = 0F;
			guipause = true;
		}	
		else if (!ispause)
		{
			timer = 1f;
			guipause = false;
		}
	}
		
	public void OnGUI()
	{
		if (guipause == true) 
		{
			if (GUI.Button (new Rect (Screen.width / 2 - 50, Screen.height / 2 - 100, 150, 45), "Продовжити"))
			{
				ispause = false;
				// The next Update overwrites this 0 with 1, because ispause is now false.
				timer = 0f;
			}

			if (GUI.Button (new Rect (Screen.width / 2 - 50, Screen.height / 2 -50, 150, 45), "Атака: " + AttackCost + " 50 - MAX")) 
			{
				if (G.points >= AttackCost && S.ATK != 50) 
				{
					G.points -= AttackCost;
					S.ATK += 1;
					// Attack costs one point more after each purchase, defence 100 more and max HP
					// one more. A purchase is refused once the stat equals the cap shown on its
					// button.
					AttackCost += 1;
				}
			}
			if (GUI.Button (new Rect (Screen.width / 2 - 50, Screen.height / 2 - 0, 150, 45), "Захист: " + DeffenceCost + " 10 - MAX")) 
			{
				if (G.points >= DeffenceCost && S.def != 10) 
				{
					G.points -= DeffenceCost;
					S.def += 1;
					DeffenceCost += 100;
				}
			}
			if (GUI.Button (new Rect (Screen.width / 2 - 50, Screen.height / 2 - -50, 150, 45), "Життя: " + HPCost + " 50 - MAX")) 
			{
				if (G.points >= HPCost && S.MaxHP != 50) 
				{
					G.points -= HPCost;
					S.MaxHP += 10;
					S.HP += 10;
					HPCost += 1;
				}
			}
			if (GUI.Button (new Rect (Screen.width / 2 - 50, Screen.height / 2 - -100, 150, 45), "Головне Меню")) 
			{
				ispause = false;
				timer = 0f;
				SceneManager.LoadScene ("Menu");
			}
		}
	}
}
